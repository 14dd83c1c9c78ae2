/*
 * Plain data holder with a string flag, two double quantities and a string comment. Each is a
 * property over a private backing field with no checks; the doubles start at 0 and the strings at
 * null until set.
 */
using System.Data.OleDb;
using costassistant.Util;
using System.Data.SQLite;
using System.Security.Cryptography;


namespace costassistant.model
{
   public class GatherGangjiegou
    {
        private string _flag;
        private double _goujianzhongliang;
        private double _youqi;

        public string flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        public double goujianzhongliang
        {
            get { return _goujianzhongliang; }
            set { _goujianzhongliang = value;}
        }

        public double youqi
        {
            get { return _youqi; }
            set { _youqi = value; }
        }

        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        private string _comment;


    }
}
