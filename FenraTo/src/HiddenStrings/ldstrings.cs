// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace Velmera
{
    /// <summary>
    /// Every member here throws NotSupportedException on read and none ever returns a value, so any
    /// code that reads one fails at that point and gets no string. A caller on a path that must go
    /// on running has to catch the exception or avoid the read. The class has no static fields, so
    /// loading or naming the type never throws; the failure comes only when a getter runs.
    /// </summary>
    public static class ldstrings
    {
        /// <summary>
        /// Every getter passes the same key, "ldstrings", to HiddenStringTable.Message, so the
        /// exception message is the same whichever member was read; only the stack trace shows
        /// which property failed. Nothing is cached: each read builds a new exception, so a failed
        /// read that is retried throws again.
        /// </summary>
        public static string _Ldstring1096 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1118 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1130 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1132 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1135 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1140 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1141 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1142 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1143 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1144 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1145 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1146 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1147 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1148 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1149 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1150 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1151 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1154 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1155 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1156 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1157 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1158 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1159 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1160 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1161 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1162 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1163 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1164 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1165 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1166 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1167 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1168 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1170 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1171 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1172 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1173 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1174 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1175 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1176 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1177 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1178 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1179 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1180 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1181 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1182 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1183 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1184 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1185 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1186 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1187 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1188 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1189 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1190 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring1191 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        /// <summary>
        /// Members are ordered by their names as text, not by number, which is why _Ldstring18
        /// follows _Ldstring1191 and _Ldstring3789 comes before _Ldstring383. A new member can go
        /// in that same order so the list stays easy to search.
        /// </summary>
        public static string _Ldstring18 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring227 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring248 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring3789 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring383 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring396 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring42 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring52 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring671 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring841 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring861 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring868 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
        public static string _Ldstring879 { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("ldstrings")); } }
    }
}
