/*
 * Reads and writes ZL_Projects rows as M_Projects objects by passing TbName to SqlHelper. Where
 * and order texts go into the SQL exactly as given, while SelByName sends the name as a parameter.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_Projects
    {
        private string TbName = "ZL_Projects";
        /// <summary>The task with that ID, or null</summary>
        public M_Projects SelectByID(int id)
        {
            return SqlHelper.GetModel<M_Projects>(Sel("ID=" + id, ""));
        }
        public DataTable SelByName(string name)
        {
            // SqlHelper puts '@' in front of the key "Name", so it matches @Name in the where
            // text.
            return Sel("Name=@Name", "", new SqlParameter[] { new SqlParameter("Name", name) });
        }
        public DataTable Sel(string where, string order)
        {
            return Sel(where, order, null);
        }
        public DataTable Sel(string where, string order, SqlParameter[] sp)
        {
            return SqlHelper.Sel(TbName, where, order, sp);
        }
        public int GetInsert(M_Projects model)
        {
            return SqlHelper.Insert(TbName, model);
        }
        public void GetUpdate(M_Projects model)
        {
            SqlHelper.UpdateByID(TbName, model);
        }
    }
}
