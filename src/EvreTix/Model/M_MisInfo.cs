/*
 * Holds one ZL_MisInfo row. SqlHelper fills these properties from columns of the same names, and
 * Insert and UpdateByID write every property except ID as a column.
 */
using System;

namespace EvreTix.Model
{
    public class M_MisInfo
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
        public int ProID { get; set; }
        public int MID { get; set; }
        public string Inputer { get; set; }
        public int Type { get; set; }
        public int Level { get; set; }
        public int IsElit { get; set; }
        public int Status { get; set; }
        public string IsShare { get; set; }
    }
}
