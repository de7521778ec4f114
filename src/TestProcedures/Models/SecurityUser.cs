/*
 * Holds one SecurityUser row. Database matches each public property to the column of the same
 * name, ignoring case, and ID is a primary key without autoIncrement, so Database.Insert would
 * include it.
 */
using System.Web.Security;
using PetaPoco;

namespace TestProcedures.Models
{
    [TableName("SecurityUser"), PrimaryKey("ID")]
    public class SecurityUser
    {
        int _Id;
        string _Name, _EMailAddress;

        public int ID
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public string EMailAddress
        {
            get { return this._EMailAddress; }
            set { this._EMailAddress = value; }
        }
    }
}
