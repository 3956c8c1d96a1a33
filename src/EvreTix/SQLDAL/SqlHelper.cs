/*
 * Builds SQL from table names, clause texts and model properties, and runs it on a SQLite
 * connection opened for each call and disposed of after it. Sel sits on ExecuteTable. Insert and
 * UpdateByID read a model's properties by reflection into parameters, and GetModel does the
 * reverse by copying the first row's columns back into properties.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Mono.Data.Sqlite;

namespace EvreTix.SQLDAL
{
    /// <summary>
    /// Runs the BLL's SQL on the SQLite database named in Web.config; each SqlParameter goes on as '@' + its name.
    /// </summary>
    public static class SqlHelper
    {
        private static SqliteCommand GetCommand(string sql, SqlParameter[] sp)
        {
            SqliteCommand cmd = new SqliteCommand(sql, new SqliteConnection(ConfigurationManager.ConnectionStrings["EvreTix"].ConnectionString));
            if (sp != null)
            {
                foreach (SqlParameter p in sp)
                    cmd.Parameters.AddWithValue("@" + p.ParameterName, p.Value ?? DBNull.Value);
            }
            cmd.Connection.Open();
            return cmd;
        }
        public static DataTable ExecuteTable(string sql, params SqlParameter[] sp)
        {
            using (SqliteCommand cmd = GetCommand(sql, sp))
            using (cmd.Connection)
            {
                DataTable dt = new DataTable();
                new SqliteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
        public static object ExecuteScalar(string sql, params SqlParameter[] sp)
        {
            using (SqliteCommand cmd = GetCommand(sql, sp))
            using (cmd.Connection)
            {
                return cmd.ExecuteScalar();
            }
        }
        public static DataTable Sel(string table, string where, string order, SqlParameter[] sp)
        {
            // The where text must not be empty, or the statement ends in a bare "where". Example:
            // Sel("ZL_Projects", "ID=5", "", null) runs select * from ZL_Projects where ID=5.
            return ExecuteTable("select * from " + table + " where " + where + (string.IsNullOrEmpty(order) ? "" : " order by " + order), sp);
        }
        /// <summary>The first row as a model, or null</summary>
        public static T GetModel<T>(DataTable dt) where T : class, new()
        {
            if (dt.Rows.Count == 0)
                return null;
            T model = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // Properties with no matching column are skipped. NULL cells leave the default
                // value, and ChangeType turns, for example, a 64-bit integer cell into an int
                // property.
                if (dt.Columns.Contains(p.Name) && dt.Rows[0][p.Name] != DBNull.Value)
                    p.SetValue(model, Convert.ChangeType(dt.Rows[0][p.Name], p.PropertyType), null);
            }
            return model;
        }
        private static List<SqlParameter> GetParameters(object model)
        {
            List<SqlParameter> sp = new List<SqlParameter>();
            foreach (PropertyInfo p in model.GetType().GetProperties())
                sp.Add(new SqlParameter(p.Name, p.GetValue(model, null)));
            return sp;
        }
        /// <summary>Adds the model as a new row, its ID left to the database; returns that ID</summary>
        public static int Insert(string table, object model)
        {
            // ID is left out so the database assigns it, and last_insert_rowid() in the same
            // command returns it. Example: properties Title and Content give insert into T
            // (Title,Content) values (@Title,@Content).
            List<SqlParameter> sp = GetParameters(model).FindAll(p => p.ParameterName != "ID");
            List<string> names = sp.ConvertAll(p => p.ParameterName);
            return Convert.ToInt32(ExecuteScalar("insert into " + table + " (" + string.Join(",", names) + ") values (@" + string.Join(",@", names) + "); select last_insert_rowid()", sp.ToArray()));
        }
        public static void UpdateByID(string table, object model)
        {
            List<SqlParameter> sp = GetParameters(model);
            // Every property except ID is set, including ones the caller left unfilled. ID stays
            // in sp so that it binds @ID in the where.
            List<string> sets = sp.FindAll(p => p.ParameterName != "ID").ConvertAll(p => p.ParameterName + "=@" + p.ParameterName);
            ExecuteScalar("update " + table + " set " + string.Join(",", sets) + " where ID=@ID", sp.ToArray());
        }
    }
}
