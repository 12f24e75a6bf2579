/*
 * Opens and closes the session held by an ldclasslibrary object, and builds Enterprise Library
 * Database objects over the Oracle managed provider. The Initconnection overloads pass a user's
 * credentials, firm, year, branch and client address to ldclasslibrary.Initconnection.
 * InitconnectionLDCCM instead opens gcConn itself, against a host read from configuration. Kill
 * closes and disposes that same gcConn, so a caller opens through one of these methods, does its
 * work, then calls Kill. The GetDatabase family builds connection strings by concatenation and
 * hands them, with OracleClientFactory, to GenericDatabase.
 */
using System;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Security.Cryptography;
using Model;
using Oracle.ManagedDataAccess.Client;
using Velmera;

namespace DAL
{
    public sealed  class DBConnection
    {
        #region Constructor

        public DBConnection()
        {
        }
        #endregion

        /// <summary>
        /// Closes and then disposes the connection held on the passed library object.
        /// dalChequesDishonour calls this from a finally block so that each use ends here. A null
        /// gcConn makes the first call throw NullReferenceException.
        /// </summary>
        public static void Kill(ldclasslibrary LDClassLib)
        {
            LDClassLib.gcConn.Close();
            LDClassLib.gcConn.Dispose();
        }

        public static string Initconnection(modUser moduser,ldclasslibrary LDClassLib, bool tlOleclass = true, string BranchId = "")
        {
            string lcOledll = string.Empty;
            string lcMessage = string.Empty;
            string lcConnectionString = string.Empty;
            short lnTimeout = 0;
            // Falls back to the fixed address when LocalMacIp is null, empty or whitespace.
            string lcLocalMacIp = (!string.IsNullOrWhiteSpace(moduser.LocalMacIp)) ? moduser.LocalMacIp : "192.168.149.1";
            DateTime lcCurrentUserTime = DateTime.Today;
            // With the flag true and BranchID "12", this gives "AT SB 12". With the flag false,
            // the BranchId argument is passed on unchanged, including the empty default.
            string lcBranchCode = (tlOleclass) ? "AT SB " + moduser.BranchID : BranchId;

            // Only the flag handed on is forced off for ADMIN. The branch code above was already
            // derived from the caller's original value.
            if (moduser.UserName == "ADMIN")
                tlOleclass = false;
            lcMessage = LDClassLib.Initconnection(moduser.DataString, moduser.UserName, moduser.Password, moduser.FirmNumber, moduser.FinancialYear, lcOledll, lcConnectionString, lnTimeout, lcCurrentUserTime, lcBranchCode, tlOleclass, lcLocalMacIp, 0);
            ErrorHelper.HasError(LDClassLib.gcErrormessage);
            return lcMessage;
        }
        /// <summary>
        /// Takes explicit credentials and a data source in place of those on moduser. The Oleclass
        /// flag comes from moduser, and the branch is always sent with the "AT SB " prefix.
        /// </summary>
        public static string Initconnection(string UserID, string Pass, string DataString, modUser moduser, ldclasslibrary LDClassLib)
        {
            try
            {
                string lcOledll = string.Empty;
                string lcMessage = string.Empty;
                string lcConnectionString = string.Empty;
                short lnTimeout = 0;
                bool tlOleclass = moduser.tlOleclass;
                string lcLocalMacIp = (string.IsNullOrWhiteSpace(moduser.LocalMacIp)) ? "192.168.149.1" : moduser.LocalMacIp;
                DateTime lcCurrentUserTime = DateTime.Today;

                lcMessage = LDClassLib.Initconnection(DataString, UserID, Pass, moduser.FirmNumber, moduser.FinancialYear, lcOledll, lcConnectionString, lnTimeout, lcCurrentUserTime, "AT SB " + moduser.BranchID, tlOleclass, lcLocalMacIp, 0);
                if (ErrorHelper.HasError(LDClassLib.gcErrormessage))
                    throw new FaultException(LDClassLib.gcErrormessage);
                return lcMessage;
            }
            catch (Exception Ex)
            {
                // Any failure, including the FaultException raised just above, reaches the caller
                // as a FaultException carrying only the message text.
                throw new FaultException(Ex.Message);
            }
        }

        /// <summary>
        /// Opens gcConn directly (host from the appSettings key LDCCMServer) instead of going through
        /// ldclasslibrary.Initconnection.
        /// </summary>
        public static string InitconnectionLDCCM(modUser moduser, ldclasslibrary LDClassLib)
        {
            try
            {
                string lcMessage = string.Empty;
                string alDataSource = null;
                // The host comes from LDCCMServer, while the port and service name are fixed. If
                // the setting is missing, AppSettings yields null and the host part comes out
                // empty.
                alDataSource = "SERVER = " + LDCCMServer + ":1521/FIXEDASSETS;PARTITIONING=YES;PERSIST SECURITY INFO = TRUE;USER ID =FIXEDASSETS;PASSWORD =FIXEDASSETS; CONNECTION TIMEOUT = 0";
                // Replaces gcConn on the passed object, so a later Kill acts on this connection.
                LDClassLib.gcConn = new OracleConnection(alDataSource);
                LDClassLib.gcConn.Open();

                // Always returns an empty string; success is signalled only by not throwing.
                return lcMessage;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.Message);
            }
        }

        /// <summary>
        /// Host of the LDCCM/FIXEDASSETS database, from the appSettings key LDCCMServer.
        /// </summary>
        private static string LDCCMServer
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["LDCCMServer"]; }
        }

       /// <summary>
       /// Every Database built in this class uses this Oracle managed provider singleton.
       /// </summary>
       public static DbProviderFactory GetDbProvider()
        {
            return Oracle.ManagedDataAccess.Client.OracleClientFactory.Instance;
        }
        
        public static Database GetDatabase(modUser vUserSC)
        {
            string vlStrConnectionString = string.Empty;
            try
            { 
                // For DataString "ORCL", UserName "U" and Password "P", this gives "Data
                // source=ORCL;User id=U;PASSWORD=P".
                vlStrConnectionString = "Data source=" + vUserSC.DataString + ";User id=" +
                vUserSC.UserName + ";PASSWORD=" + vUserSC.Password;

                Database vlDBLicense = new GenericDatabase(vlStrConnectionString, GetDbProvider());

                return vlDBLicense;
            }
            catch (Exception vlEx)
            {
                throw vlEx;
            }
        }

        public static string getConnectionString()
        {
           // Uses the same configured host as InitconnectionLDCCM, but a different fixed service
           // and account.
           return "Data Source=" + LDCCMServer + ":1521/AHEWEB;User ID=LDCCM;PASSWORD=LDCCM";
        }

        /// <summary>
        /// Unlike the modUser overload, this overload and the two that follow return null instead
        /// of throwing when construction fails, so callers must check for null.
        /// </summary>
        public static Database GetDatabase(string UserName, string Password, string DataString)
        {
            try
            {
                string _ConnectionString = "Data source=" + DataString + ";User id=" + UserName + ";PASSWORD=" + Password;
                return new GenericDatabase(_ConnectionString, GetDbProvider());
            }
            catch
            {
                return null;
            }
        }

		
        public static Database GetDatabase(string _ConnectionString)
        {
            try
            {
                return new GenericDatabase(_ConnectionString, GetDbProvider());
            }
            catch
            {
                return null;
            }
        }

        public static Database GetLDDatabase(string lcLDServerName, string lcLDUserID, string lcLDPassword)
        {
            try
            {
                string _ConnectionString = "Data source=" + lcLDServerName + ";User id=" + lcLDUserID + ";PASSWORD=" + lcLDPassword;
                return new GenericDatabase(_ConnectionString, GetDbProvider());
            }
            catch
            {
                return null;
            }
        }
    }
}
