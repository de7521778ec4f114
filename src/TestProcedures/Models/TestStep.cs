/*
 * Holds one TestStep row. Database.Insert leaves out its autoIncrement ID, and every other public
 * property maps to the column of the same name, ignoring case.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using PetaPoco;

namespace TestProcedures.Models
{
    [TableName("TestStep"), PrimaryKey("ID", autoIncrement=true)]
    public class TestStep
    {
        int _Id, _ParentId;
        string _Name, _Details;

        public int ID
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        /// <summary>
        /// Columns are matched to the property name ParentID, not to the field _ParentId.
        /// </summary>
        public int ParentID
        {
            get { return this._ParentId; }
            set { this._ParentId = value; }
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public string Details
        {
            get { return this._Details; }
            set { this._Details = value; }
        }
    }
}
