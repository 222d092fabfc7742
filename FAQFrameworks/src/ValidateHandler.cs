/*
 * Handler signature for validation events carrying ValidateEventArgs.
 */
namespace FAQFrameworks {
    public delegate void ValidateHandler(object sender, ValidateEventArgs e);
}
