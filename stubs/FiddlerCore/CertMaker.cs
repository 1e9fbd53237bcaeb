// Part of the FiddlerCore stand-in (see FiddlerApplication.cs). The stand-in makes no
// certificates; this removes from the current user's stores any whose subject names it.
using System;
using System.Security.Cryptography.X509Certificates;

namespace Fiddler
{
    public static class CertMaker
    {
        private const string SubjectMark = "FiddlerCore stand-in";

        /// <summary>
        /// Removes the marked certificates from the personal store, and from the root store as
        /// well when removeRoot; false when a store could not be opened or changed.
        /// </summary>
        public static bool removeFiddlerGeneratedCerts(bool removeRoot)
        {
            try
            {
                Remove(StoreName.My);
                if (removeRoot)
                {
                    Remove(StoreName.Root);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void Remove(StoreName name)
        {
            X509Store store = new X509Store(name, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            try
            {
                foreach (X509Certificate2 certificate in store.Certificates)
                {
                    if (certificate.Subject.Contains(SubjectMark))
                    {
                        store.Remove(certificate);
                    }
                }
            }
            finally
            {
                store.Close();
            }
        }
    }
}
