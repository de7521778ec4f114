/*
 * Holds one Test row plus the SecurityUser who created it. Database.Insert leaves out ID, which is
 * marked autoIncrement, and User, which is marked [Ignore]. CreatedBy is the stored link to the
 * user.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using PetaPoco;

namespace TestProcedures.Models
{
    [TableName("Test"), PrimaryKey("ID", autoIncrement = true)]
    public class Test
    {
        SecurityUser user;
        int _Id, _CreatedBy;
        string _Name, _Description;
        DateTime _CreatedOn;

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

        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }

        public int CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; }
        }

        public DateTime CreatedOn
        {
            get { return this._CreatedOn; }
            set { this._CreatedOn = value; }
        }

        [UIHint("User")]
        [Ignore]
        public SecurityUser User
        {
            // An empty SecurityUser is created on first read, so User is never null, even for a
            // Test bound from a form rather than read with Query<Test, SecurityUser>.
            get { if (user == null) user = new SecurityUser(); return user; }
            set { user = value; }
        }
    }
}
