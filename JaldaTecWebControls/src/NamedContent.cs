/*
 * Defines named content controls: a base that carries a Name, and three subclasses whose
 * constructors preset it to Normal, Error or Empty.
 */
using System;
using System.Web.UI;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// With ParseChildren(false), nested markup is added as child controls instead of being parsed
    /// as properties.
    /// </summary>
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class NamedContent : Control
    {
        public const string Error = "Error";
        public const string Empty = "Empty";
        public const string Normal = "Normal";

        public string Name { get; set; }
        public NamedContent() { }
    }

    [ParseChildren(false)]
    public class NormalContent : NamedContent
    {
        public NormalContent()
        {
            base.Name = NamedContent.Normal;
        }
    }

    [ParseChildren(false)]
    public class ErrorContent : NamedContent
    {
        public ErrorContent()
        {
            base.Name = NamedContent.Error;
        }

        /// <summary>
        /// Exception tied to this error content; nothing here assigns it.
        /// </summary>
        public Exception InnerException { get; set; }
    }

    [ParseChildren(false)]
    public class EmptyContent : NamedContent
    {
        public EmptyContent()
        {
            base.Name = NamedContent.Empty;
        }
    }
}
