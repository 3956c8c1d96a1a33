/*
 * Reads and writes ZL_MisInfo rows as M_MisInfo objects by passing TbName to SqlHelper. Where,
 * order and set texts go into the SQL exactly as given, and only SqlParameter values are sent
 * separately.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_MisInfo
    {
        private string TbName = "ZL_MisInfo";
        /// <summary>The event with that ID, or null</summary>
        public M_MisInfo SelReturnModel(int id)
        {
            return SqlHelper.GetModel<M_MisInfo>(Sel("ID=" + id, ""));
        }
        public DataTable Sel(string where, string order)
        {
            return Sel(where, order, null);
        }
        public DataTable Sel(string where, string order, SqlParameter[] sp)
        {
            return SqlHelper.Sel(TbName, where, order, sp);
        }
        public int insert(M_MisInfo model)
        {
            return SqlHelper.Insert(TbName, model);
        }
        public void UpdateByID(M_MisInfo model)
        {
            SqlHelper.UpdateByID(TbName, model);
        }
        public void Update(string set, string where)
        {
            // Both texts are placed into the update unchanged. The new row count that
            // ExecuteScalar might return is dropped, so the caller cannot tell whether any row
            // matched.
            SqlHelper.ExecuteScalar("update " + TbName + " set " + set + " where " + where);
        }
    }
}
