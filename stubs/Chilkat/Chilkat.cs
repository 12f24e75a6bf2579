// Stand-in for the Chilkat component library: only Crypt2.UnlockComponent and
// Cert.LoadByCommonName / Expired / GetValidToDt, as poainstructions.Poatobenexport calls them.
// The certificate work is done with the .NET Framework's X509 certificate stores.
// UnlockComponent is the vendor's licence check: its unlock code can't be had, so it stays
// in force and refuses every code.
using System;
using System.Security.Cryptography.X509Certificates;

namespace Chilkat
{
    public class Crypt2
    {
        /// <summary>The vendor's licence check: no unlock code is accepted here.</summary>
        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }
    }

    public class Cert
    {
        private X509Certificate2 certificate;

        /// <summary>
        /// Loads the certificate whose subject common name (CN) is the given name, from the
        /// current user's personal store, then the local machine's. False when none is found.
        /// </summary>
        public bool LoadByCommonName(string commonName)
        {
            certificate = null;
            if (string.IsNullOrEmpty(commonName)) return false;
            foreach (StoreLocation location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                X509Store store = new X509Store(StoreName.My, location);
                try
                {
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                    foreach (X509Certificate2 candidate in store.Certificates)
                    {
                        if (string.Equals(candidate.GetNameInfo(X509NameType.SimpleName, false), commonName, StringComparison.OrdinalIgnoreCase))
                        {
                            certificate = candidate;
                            return true;
                        }
                    }
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    // a store that does not exist on this machine holds no certificate
                }
                finally
                {
                    store.Close();
                }
            }
            return false;
        }

        /// <summary>True when the loaded certificate's validity has ended.</summary>
        public bool Expired
        {
            get { return Loaded().NotAfter < DateTime.Now; }
        }

        /// <summary>The last date and time at which the loaded certificate is valid.</summary>
        public DateTime GetValidToDt()
        {
            return Loaded().NotAfter;
        }

        private X509Certificate2 Loaded()
        {
            if (certificate == null) throw new InvalidOperationException("No certificate is loaded");
            return certificate;
        }
    }
}
