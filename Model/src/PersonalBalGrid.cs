/*
 * Holds three strings and two doubles as one flat record for protobuf-net. Each public property
 * only reads or writes its private field, with no validation and no change notification.
 */
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PersonalBalGrid
    {
        private string _str1;
		private string _str2;
		private string _str3;
		private double _dbl1;
		private double _dbl2;

		public string Str1 { get { return _str1; } set { _str1 = value; } }
		public string Str2 { get { return _str2; } set { _str2 = value; } }
		public string Str3 { get { return _str3; } set { _str3 = value; } }
		public double Dbl1 { get { return _dbl1; } set { _dbl1 = value; } }
		public double Dbl2 { get { return _dbl2; } set { _dbl2 = value; } }

    }
}
