/*
 * Reads the whole t_Accounts table through the shared data service, returning it either as a raw
 * DataTable or wrapped as an IDataElement.
 */
using System.Data;
using DTOFrameworks;

namespace FAQFrameworks {
    public class AccountManager {

        public DataTable ListAllAccount() {
            return PhysicalDataProvider.DataService.FillTable("SELECT * FROM t_Accounts");
        }

        public IDataElement ListAll() {
            var dataTable = PhysicalDataProvider.DataService.FillTable("SELECT * FROM t_Accounts");
            return new DataTableDataElement(dataTable);
        }

    }
}
