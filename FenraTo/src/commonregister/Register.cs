/*
 * Declares one part of the partial Register class, giving it an empty public parameterless
 * constructor.
 */
namespace commonregister
{
    using Oracle.ManagedDataAccess.Client;


    using System.Xml.Serialization;

    using System.Security;

    using System.Net.Mail;


    using System.Net.NetworkInformation;




    public partial class Register
    {
        public Register() { }
    }

}
