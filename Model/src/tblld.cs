/*
 * Holds fifteen strings and two integers as a plain protobuf-net contract with no base class, each
 * public property reading and writing one private field with no checks. Because implicit public
 * members are numbered by name order, the numbering follows names rather than declaration order.
 * NINT16 and NINT17 sort ahead of every Str property, and Str10 to Str15 sort between Str1 and
 * Str2. Adding, removing or renaming any property can therefore renumber the others and break
 * reading data written earlier.
 */
namespace Model
{
    using ProtoBuf;
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class tblld
    {
        /// <summary>
        /// The private fields are not serialized themselves; on a new instance the strings start as
        /// null and the two ints as 0.
        /// </summary>
        private string mcStr1;
        private string mcStr2;
        private string mcStr3;
        private string mcStr4;
        private string mcStr5;
        private string mcStr6;
        private string mcStr7;
        private string mcStr8;
        private string mcStr9;
        private string mcStr10;
        private string mcStr11;
        private string mcStr12;
        private string mcStr13;
        private string mcStr14;
        private string mcStr15;
        /// <summary>
        /// The suffixes 16 and 17 continue the string numbering in name only; the protobuf field
        /// numbers come from the name order described above, not from these digits.
        /// </summary>
        private int mcInt16;
        private int mcInt17;
        /// <summary>
        /// Each setter stores the value unchanged, including null or empty strings, and, with no
        /// base class, makes no SetValue call.
        /// </summary>
        public string Str1
        {
            get
            {
                return this.mcStr1;
            }
            set
            {
                this.mcStr1 = value;
            }
        }


        public string Str2
        {
            get
            {
                return this.mcStr2;
            }
            set
            {
                this.mcStr2 = value;
            }
        }


        public string Str3
        {
            get
            {
                return this.mcStr3;
            }
            set
            {
                this.mcStr3 = value;
            }
        }

        public string Str4
        {
            get
            {
                return this.mcStr4;
            }
            set
            {
                this.mcStr4 = value;
            }
        }

        public string Str5
        {
            get
            {
                return this.mcStr5;
            }
            set
            {
                this.mcStr5 = value;
            }
        }


        public string Str6
        {
            get
            {
                return this.mcStr6;
            }
            set
            {
                this.mcStr6 = value;
            }
        }


        public string Str7
        {
            get
            {
                return this.mcStr7;
            }
            set
            {
                this.mcStr7 = value;
            }
        }


        public string Str8
        {
            get
            {
                return this.mcStr8;
            }
            set
            {
                this.mcStr8 = value;
            }
        }

        public string Str9
        {
            get
            {
                return this.mcStr9;
            }
            set
            {
                this.mcStr9 = value;
            }
        }

        public string Str10
        {
            get
            {
                return this.mcStr10;
            }
            set
            {
                this.mcStr10 = value;
            }
        }


        public string Str11
        {
            get
            {
                return this.mcStr11;
            }
            set
            {
                this.mcStr11 = value;
            }
        }


        public string Str12
        {
            get
            {
                return this.mcStr12;
            }
            set
            {
                this.mcStr12 = value;
            }
        }


        public string Str13
        {
            get
            {
                return this.mcStr13;
            }
            set
            {
                this.mcStr13 = value;
            }
        }

        public string Str14
        {
            get
            {
                return this.mcStr14;
            }
            set
            {
                this.mcStr14 = value;
            }
        }

        public string Str15
        {
            get
            {
                return this.mcStr15;
            }
            set
            {
                this.mcStr15 = value;
            }
        }

        /// <summary>
        /// Because an upper-case N sorts before S, NINT16 and NINT17 come first in the implicit
        /// name order, ahead of Str1.
        /// </summary>
        public int NINT16
        {
            get
            {
                return this.mcInt16;
            }
            set
            {
                this.mcInt16 = value;
            }
        }

        public int NINT17
        {
            get
            {
                return this.mcInt17;
            }
            set
            {
                this.mcInt17 = value;
            }
        }

    }
}
