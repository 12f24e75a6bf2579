/*
 * Holds one flat row of per-client figures. It has code and name strings for the client, exchange,
 * branch and terminal, plus further levels such as dealer, team leader, managers and heads. It
 * also has paired brok and refund amounts, a gross figure, four numbered level figures, a total
 * and a net figure. It does no computation, and every value is kept exactly as a caller assigns
 * it. Some properties pass writes through the inherited SetValue together with their name, while
 * the name and head properties write their fields directly. protobuf-net serializes instances from
 * their fields, not their properties.
 */
using ProtoBuf;
namespace Model
{
    /// <summary>
    /// With ImplicitFields.AllFields, protobuf-net serializes every field, private ones included.
    /// It numbers them in alphabetical order of field name, starting at tag 1, not in declaration
    /// order. Adding, removing or renaming any backing field shifts the tags of every field that
    /// sorts after it. For example, inserting one named _Caaa would do this, and data stored or
    /// sent earlier would then read into the wrong members.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class LevelBrokSC : ModelBase<LevelBrokSC>
    {
        /// <summary>
        /// The string fields start as null, and this class never substitutes an empty string.
        /// Readers must expect null for any code or name that was never assigned.
        /// </summary>
        private string _Cclientcode;
        private string _Cclientname;
        private string _Cexchcode;
        private string _Cbranchcode;
        private string _Ctermcode;
        private string _Cfamily;
        private string _Cmainsubcode;
        private string _Csubfamily;
        private string _Cdealercode;
        private string _Cteamleader;
        private string _Cintroducercode;
        private string _Crelationshipcode;
        private string _Cbranchname;
        private string _Crocode;
        private string _Croname;
        private string _Czocode;
        private string _Czoname;
        /// <summary>
        /// The amount fields are plain doubles that start at 0, and no setter checks its input, so
        /// negatives or NaN are accepted as they are. A 0 cannot be told apart from an amount that
        /// was never set.
        /// </summary>
        private double _Nnormalbrok;
        private double _Nnormalrefund;
        private double _Ndeliverybrok;
        private double _Ndelrefund;
        private double _Nfutbrok;
        private double _Nfutrefund;
        private double _Noptbrok;
        private double _Noptrefund;
        private double _Ncurrfutbrok;
        private double _Ncurrfutrefund;
        private double _Ncurroptbrok;
        private double _Ncurroptrefund;
        private double _Ngrossbrok;
        private double _Nlevel1Subbrok;
        private double _Nlevel2Subbrok;
        private double _Nlevel3Subbrok;
        private double _Nlevel4Subbrok;
        private double _Ntotalsubbrokerage;
        private double _Nnetbrokerage;

        /// <summary>
        /// Setters of this form hand SetValue a reference to the backing field, the new value and
        /// the property name as a literal string. Nothing ties that literal to the property at
        /// compile time, so the two must be renamed together.
        /// </summary>
        public string Cclientcode
        {
            get
            {
                return this._Cclientcode;
            }
            set
            {
                // Every SetValue-backed property in this class follows this three-argument shape.
                // A new property meant to behave like its neighbours needs the same call with its
                // own field and its own name.
                this.SetValue(ref this._Cclientcode, value, "Cclientcode");
            }
        }

        public string Cclientname
        {
            get
            {
                return this._Cclientname;
            }
            set
            {
                this.SetValue(ref this._Cclientname, value, "Cclientname");
            }
        }

        public string Cexchcode
        {
            get
            {
                return this._Cexchcode;
            }
            set
            {
                this.SetValue(ref this._Cexchcode, value, "Cexchcode");
            }
        }

        public string Cbranchcode
        {
            get
            {
                return this._Cbranchcode;
            }
            set
            {
                this.SetValue(ref this._Cbranchcode, value, "Cbranchcode");
            }
        }

        public string Ctermcode
        {
            get
            {
                return this._Ctermcode;
            }
            set
            {
                this.SetValue(ref this._Ctermcode, value, "Ctermcode");
            }
        }
        public string Cfamily
        {
            get
            {
                return this._Cfamily;
            }
            set
            {
                this.SetValue(ref this._Cfamily, value, "Cfamily");
            }
        }
        public string Cmainsubcode
        {
            get
            {
                return this._Cmainsubcode;
            }
            set
            {
                this.SetValue(ref this._Cmainsubcode, value, "Cmainsubcode");
            }
        }
        public string Csubfamily
        {
            get
            {
                return this._Csubfamily;
            }
            set
            {
                this.SetValue(ref this._Csubfamily, value, "Csubfamily");
            }
        }
        public string Cdealercode
        {
            get
            {
                return this._Cdealercode;
            }
            set
            {
                this.SetValue(ref this._Cdealercode, value, "Cdealercode");
            }
        }
        /// <summary>
        /// This field and the name properties that follow bypass SetValue and write their field
        /// directly, so whatever SetValue does with the property name does not happen for them.
        /// Each name sits beside a code property such as Cfamily, Csubfamily or Cdealercode, but
        /// the class never fills one from the other.
        /// </summary>
        private string _Cfamilyname;
        public string Cfamilyname
        {
            get { return _Cfamilyname; }
            set { _Cfamilyname = value; }
        }
        private string _Csubfamilyname;
        public string Csubfamilyname
        {
            get { return _Csubfamilyname; }
            set { _Csubfamilyname = value; }
        }
        private string _Cdealername;
        public string Cdealername
        {
            get { return _Cdealername; }
            set { _Cdealername = value; }
        }
        private string _Cteamleadername;
        public string Cteamleadername
        {
            get { return _Cteamleadername; }
            set { _Cteamleadername = value; }
        }
        private string _Cintroducername;
        public string Cintroducername
        {
            get { return _Cintroducername; }
            set { _Cintroducername = value; }
        }
        private string _Crelationshipname;
        public string Crelationshipname
        {
            get { return _Crelationshipname; }
            set { _Crelationshipname = value; }
        }
        /// <summary>
        /// Cteamleader goes back to the SetValue pattern even though it is declared after the
        /// direct-assignment properties. Declaration order changes neither behaviour nor
        /// serialization tags.
        /// </summary>
        public string Cteamleader
        {
            get
            {
                return this._Cteamleader;
            }
            set
            {
                this.SetValue(ref this._Cteamleader, value, "Cteamleader");
            }
        }

        public string Cintroducercode
        {
            get
            {
                return this._Cintroducercode;
            }
            set
            {
                this.SetValue(ref this._Cintroducercode, value, "Cintroducercode");
            }
        }

        public string Crelationshipcode
        {
            get
            {
                return this._Crelationshipcode;
            }
            set
            {
                this.SetValue(ref this._Crelationshipcode, value, "Crelationshipcode");
            }
        }

        public string Cbranchname
        {
            get
            {
                return this._Cbranchname;
            }
            set
            {
                this.SetValue(ref this._Cbranchname, value, "Cbranchname");
            }
        }

        public string Crocode
        {
            get
            {
                return this._Crocode;
            }
            set
            {
                this.SetValue(ref this._Crocode, value, "Crocode");
            }
        }

        public string Croname
        {
            get
            {
                return this._Croname;
            }
            set
            {
                this.SetValue(ref this._Croname, value, "Croname");
            }
        }

        public string Czocode
        {
            get
            {
                return this._Czocode;
            }
            set
            {
                this.SetValue(ref this._Czocode, value, "Czocode");
            }
        }
        public string Czoname
        {
            get
            {
                return this._Czoname;
            }
            set
            {
                this.SetValue(ref this._Czoname, value, "Czoname");
            }
        }

        /// <summary>
        /// The amounts from here to Ncurroptrefund come in brok and refund pairs. The class keeps
        /// each value independent and never nets one member of a pair against the other.
        /// </summary>
        public double Nnormalbrok
        {
            get
            {
                return this._Nnormalbrok;
            }
            set
            {
                this.SetValue(ref this._Nnormalbrok, value, "Nnormalbrok");
            }
        }
        public double Nnormalrefund
        {
            get
            {
                return this._Nnormalrefund;
            }
            set
            {
                this.SetValue(ref this._Nnormalrefund, value, "Nnormalrefund");
            }
        }
        public double Ndeliverybrok
        {
            get
            {
                return this._Ndeliverybrok;
            }
            set
            {
                this.SetValue(ref this._Ndeliverybrok, value, "Ndeliverybrok");
            }
        }
        public double Ndelrefund
        {
            get
            {
                return this._Ndelrefund;
            }
            set
            {
                this.SetValue(ref this._Ndelrefund, value, "Ndelrefund");
            }
        }
        public double Nfutbrok
        {
            get
            {
                return this._Nfutbrok;
            }
            set
            {
                this.SetValue(ref this._Nfutbrok, value, "Nfutbrok");
            }
        }
        public double Nfutrefund
        {
            get
            {
                return this._Nfutrefund;
            }
            set
            {
                this.SetValue(ref this._Nfutrefund, value, "Nfutrefund");
            }
        }
        public double Noptbrok
        {
            get
            {
                return this._Noptbrok;
            }
            set
            {
                this.SetValue(ref this._Noptbrok, value, "Noptbrok");
            }
        }
        public double Noptrefund
        {
            get
            {
                return this._Noptrefund;
            }
            set
            {
                this.SetValue(ref this._Noptrefund, value, "Noptrefund");
            }
        }
        public double Ncurrfutbrok
        {
            get
            {
                return this._Ncurrfutbrok;
            }
            set
            {
                this.SetValue(ref this._Ncurrfutbrok, value, "Ncurrfutbrok");
            }
        }
        public double Ncurrfutrefund
        {
            get
            {
                return this._Ncurrfutrefund;
            }
            set
            {
                this.SetValue(ref this._Ncurrfutrefund, value, "Ncurrfutrefund");
            }
        }
        public double Ncurroptbrok
        {
            get
            {
                return this._Ncurroptbrok;
            }
            set
            {
                this.SetValue(ref this._Ncurroptbrok, value, "Ncurroptbrok");
            }
        }
        public double Ncurroptrefund
        {
            get
            {
                return this._Ncurroptrefund;
            }
            set
            {
                this.SetValue(ref this._Ncurroptrefund, value, "Ncurroptrefund");
            }
        }
        /// <summary>
        /// Ngrossbrok is stored, not derived. Setting the brok properties above leaves it
        /// unchanged, so any total must be assigned by the caller.
        /// </summary>
        public double Ngrossbrok
        {
            get
            {
                return this._Ngrossbrok;
            }
            set
            {
                this.SetValue(ref this._Ngrossbrok, value, "Ngrossbrok");
            }
        }
        /// <summary>
        /// The four numbered level properties are independent values, and the class does not add
        /// them into Ntotalsubbrokerage.
        /// </summary>
        public double Nlevel1Subbrok
        {
            get
            {
                return this._Nlevel1Subbrok;
            }
            set
            {
                this.SetValue(ref this._Nlevel1Subbrok, value, "Nlevel1Subbrok");
            }
        }
        public double Nlevel2Subbrok
        {
            get
            {
                return this._Nlevel2Subbrok;
            }
            set
            {
                this.SetValue(ref this._Nlevel2Subbrok, value, "Nlevel2Subbrok");
            }
        }
        public double Nlevel3Subbrok
        {
            get
            {
                return this._Nlevel3Subbrok;
            }
            set
            {
                this.SetValue(ref this._Nlevel3Subbrok, value, "Nlevel3Subbrok");
            }
        }
        public double Nlevel4Subbrok
        {
            get
            {
                return this._Nlevel4Subbrok;
            }
            set
            {
                this.SetValue(ref this._Nlevel4Subbrok, value, "Nlevel4Subbrok");
            }
        }
        /// <summary>
        /// Ntotalsubbrokerage is assigned, not summed. For example, level figures of 10, 5, 0 and 0
        /// leave it at 0 until a caller writes 15.
        /// </summary>
        public double Ntotalsubbrokerage
        {
            get
            {
                return this._Ntotalsubbrokerage;
            }
            set
            {
                this.SetValue(ref this._Ntotalsubbrokerage, value, "Ntotalsubbrokerage");
            }
        }
        /// <summary>
        /// Nnetbrokerage is also a stored value. After Ngrossbrok = 100 and Ntotalsubbrokerage = 30
        /// are assigned, Nnetbrokerage still reads 0 until a caller sets it. Whoever fills the row
        /// must keep all three consistent.
        /// </summary>
        public double Nnetbrokerage
        {
            get
            {
                return this._Nnetbrokerage;
            }
            set
            {
                this.SetValue(ref this._Nnetbrokerage, value, "Nnetbrokerage");
            }
        }
        /// <summary>
        /// Fields declared without an access modifier, like this one, are private in C#, yet
        /// ImplicitFields.AllFields still serializes them. Their properties skip SetValue in the
        /// same way as the name properties above.
        /// </summary>
        string _Cnationalheadcode;

        public string Cnationalheadcode
        {
            get { return _Cnationalheadcode; }
            set { _Cnationalheadcode = value; }
        }
        string _Cnationalheadname;

        public string Cnationalheadname
        {
            get { return _Cnationalheadname; }
            set { _Cnationalheadname = value; }
        }
        string _Cregionalheadcode;

        public string Cregionalheadcode
        {
            get { return _Cregionalheadcode; }
            set { _Cregionalheadcode = value; }
        }
        string _Cregionalheadname;

        public string Cregionalheadname
        {
            get { return _Cregionalheadname; }
            set { _Cregionalheadname = value; }
        }
        string _Cregionalmanagercode;

        public string Cregionalmanagercode
        {
            get { return _Cregionalmanagercode; }
            set { _Cregionalmanagercode = value; }
        }
        string _Cregionalmanagername;

        public string Cregionalmanagername
        {
            get { return _Cregionalmanagername; }
            set { _Cregionalmanagername = value; }
        }
        string _Careamanagercode;

        public string Careamanagercode
        {
            get { return _Careamanagercode; }
            set { _Careamanagercode = value; }
        }
        string _Careamanagername;

        public string Careamanagername
        {
            get { return _Careamanagername; }
            set { _Careamanagername = value; }
        }
        /// <summary>
        /// The accessors from here to the end use block bodies but behave the same as the one-line
        /// ones: a plain read and a plain write, with no call to SetValue.
        /// </summary>
        string _Cbranchmanagercode;
        public string Cbranchmanagercode
        {
            get
            {
                return _Cbranchmanagercode;
            }
            set
            {
                _Cbranchmanagercode = value;
            }
        }
        string _Cbranchmanagername;
        public string Cbranchmanagername
        {
            get
            {
                return _Cbranchmanagername;
            }
            set
            {
                _Cbranchmanagername = value;
            }
        }
        /// <summary>
        /// Cclusterheadcode and Cclusterheadname, like the other code and name pairs, are separate
        /// fields with nothing linking them.
        /// </summary>
        string _Cclusterheadcode;
        public string Cclusterheadcode
        {
            get
            {
                return _Cclusterheadcode;
            }
            set
            {
                _Cclusterheadcode = value;
            }
        }
        string _Cclusterheadname;
        public string Cclusterheadname
        {
            get
            {
                return _Cclusterheadname;
            }
            set
            {
                _Cclusterheadname = value;
            }
        }
        string _Cteammanagercode;
        public string Cteammanagercode
        {
            get
            {
                return _Cteammanagercode;
            }
            set
            {
                _Cteammanagercode = value;
            }
        }
        string _Cteammanagername;
        public string Cteammanagername
        {
            get
            {
                return _Cteammanagername;
            }
            set
            {
                // This last setter, like the others, stores null or any string unchanged.
                _Cteammanagername = value;
            }
        }
    }
}
