/*
 * Declares a readable and writable data element for implementers to bind.
 */
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
	public interface IDataElementBinder
	{
		IDataElement DataElement { get; set; }
	}
}
