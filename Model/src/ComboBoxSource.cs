/*
 * A list of ComboBoxData entries with an Identity string that labels the whole set, marked for
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Model
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ComboBoxSource : List<ComboBoxData>
    {
        #region Declaration
        private String _Identity_;
        public String Identity
        {
            get { return _Identity_; }
            set { _Identity_ = value; }
        }
        #endregion
    }
}
