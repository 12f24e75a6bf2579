namespace commonregister
{
    using Oracle.ManagedDataAccess.Client;

    using Oracle.ManagedDataAccess.Types;

    using System.Xml.Serialization;

    using System.Security;

    using System.Net.Mail;


    using System.Net.NetworkInformation;

    using LinqToExcelrefcur;
    using chiday;
    using arloc;
    using devltrisk;
    using fnpl;
    using acr;

    using mainprogram_erequest_com_region;

    using CommonRegistry.CommonRegistryModel;

    using Renci.SshNet;
    public partial class Register
    {
        /// <summary>
        /// Parameterless constructor sets no state, so any field defaults come from initializers in
        /// the other parts of this partial class.
        /// </summary>
        public Register() { }
    }

}
