/*
 * Holds one ZL_Projects row. SqlHelper fills each property from a column of the same name through
 * Convert.ChangeType. Insert and UpdateByID turn every property except ID into a column and
 * parameter, so a new property here needs a matching column.
 */
using System;

namespace EvreTix.Model
{
    public class M_Projects
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int TypeID { get; set; }
        public double Price { get; set; }
        public int UserID { get; set; }
        public string Requirements { get; set; }
        public DateTime BeginTime { get; set; }
        public string Leader { get; set; }
        public DateTime CompletionTime { get; set; }
        public int ProjectLevel { get; set; }
        public int AuditStatus { get; set; }
        public int ProStatus { get; set; }
        public bool IsSystem { get; set; }
        public string UserInfo { get; set; }
        public string WebCoding { get; set; }
        public int Rating { get; set; }
        public DateTime ApplicationTime { get; set; }
    }
}
