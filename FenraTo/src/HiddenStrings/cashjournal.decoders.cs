// Stand-in for cashjournal's decoders of the encoded values it reads back (voucher numbers,
// names, comments, reference codes): the product's decoding is not in the source, and by the
// owner's rule no decoder is written. Each throws NotSupportedException, so the jobs that read
// such a column stop here (see README, "Hidden strings").
using System;

namespace cashandjournal
{
    public partial class cashjournal
    {
        private static string getDecryptedcode(string tcValue, int tnDatasessionid, Velmera.ldclasslibrary loVelmera)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("cashjournal.getDecryptedcode"));
        }

        private static string ldfuncDecryptString(string tcValue, int tnDatasessionid, Velmera.ldclasslibrary loVelmera)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("cashjournal.ldfuncDecryptString"));
        }

        private static string getdecrpt(string tcValue, int tnDatasessionid, Velmera.ldclasslibrary loVelmera)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("cashjournal.getdecrpt"));
        }

        private static string getDecodedstring(string tcValue, int tnDatasessionid, Velmera.ldclasslibrary loVelmera)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("cashjournal.getDecodedstring"));
        }

        private static string cDecrypt(string tcValue, int tnDatasessionid, Velmera.ldclasslibrary loVelmera)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("cashjournal.cDecrypt"));
        }

        private static string Decryptvalue(string tcValue, int tnDatasessionid, Velmera.ldclasslibrary loVelmera)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("cashjournal.Decryptvalue"));
        }

        private static string ClGetcpttext(string tcValue, int tnDatasessionid, Velmera.ldclasslibrary loVelmera)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("cashjournal.ClGetcpttext"));
        }

        private static string BF_Encyrption(string tcValue, int tnDatasessionid, Velmera.ldclasslibrary loVelmera)
        {
            throw new NotSupportedException(Velmera.HiddenStringTable.Message("cashjournal.BF_Encyrption"));
        }
    }
}
