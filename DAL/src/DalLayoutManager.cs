/*
 * Opens an Oracle connection for a given login and data source and reports the outcome as a status
 * string instead of throwing. The string starts with "0;" on success, or with "1;" followed by a
 * readable reason on failure; this is the form that ErrorHelper.HasError checks. The opened
 * connection stays in a private field of the instance.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using System.IO;

namespace DAL
{
  public class DalLayoutManager
  {
    /// <summary>
    /// Plain holder of two strings: a name and a file store location.
    /// </summary>
    public class UploadFile
    {
      private string name;
      private string fileStoreUrl;

      public string Name
      {
        get { return name; }
        set { name = value; }
      }

      public string FileStoreUrl
      {
        get { return fileStoreUrl; }
        set { fileStoreUrl = value; }
      }
    }

    private MemoryStream ms = new MemoryStream();

    OracleConnection Conn = null;
    public DalLayoutManager()
    {
    }

    /// <summary>
    /// Returns a fixed comma-separated list of upload column names for use in SQL text.
    /// </summary>
    private string IDList()
    {
      return "COM_UPLOAD_ID, COM_UPLOAD_ST, COM_UPLOAD_IMAGE, COM_UPLOAD_TYPE,COM_UPLOAD_FILENAME ";
    }

    /// <summary>
    /// Returns true only when the connection opened, and p_ErrorMessage is overwritten on every
    /// path.
    /// </summary>
    public bool LD_Connect(string p_UserName, string p_Password, string p_DataString, ref string p_ErrorMessage)
    {
      string sConnect = null;

      try
      {

        sConnect = "Data Source=" + p_DataString + ";User ID=" + p_UserName + ";Password=" + p_Password + "";

        Conn = new OracleConnection(sConnect);
        Conn.Open();
        p_ErrorMessage = "0;";
        return true;
      }
      catch (OracleException ex)
      {
        // Known Oracle error numbers map to fixed reasons after the "1;" prefix, e.g. error 1017
        // gives "1;Cannot connect to the server No Such Login". Error 28002 and any unlisted
        // number keep the provider's own message.
        p_ErrorMessage = "1;";
        if (ex.Number == 19)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server unable to open session";
        }
        else if (ex.Number == 1005)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server Invalid User Id";
        }
        else if (ex.Number == 1014 || ex.ErrorCode == 1090)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server Oracle Login Credentials was not valid";
        }
        else if (ex.Number == 1017)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server No Such Login";
        }
        else if (ex.Number == 1033)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server Oracle is in start/stop session";
        }
        else if (ex.Number == 1045)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server User does not have privileges to create Session";
        }
        else if (ex.Number == 1925)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server Invalid Database Name[Table not Found]";
        }
        else if (ex.Number == 12154)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server Host string in client machine has been altered";
        }
        else if (ex.Number == 12203)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server Server Not found or Unreachable";
        }
        else if (ex.Number == 28000)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server User Account is Closed";
        }
        else if (ex.Number == 28001)
        {
          p_ErrorMessage = p_ErrorMessage + "Cannot connect to the server User password has Expired";
        }
        else if (ex.Number == 28002)
        {
          p_ErrorMessage = p_ErrorMessage + ex.Message;
        }
        else
        {
          p_ErrorMessage = p_ErrorMessage + ex.Message;
        }
        return false;
      }
      catch (Exception ex)
      {
        // Any other failure gives "1;" plus the message, then "[" and the name of this method.
        p_ErrorMessage = "1;" + System.Convert.ToString(ex.Message) + "[" + System.Reflection.MethodBase.GetCurrentMethod().Name;
        return false;
      }
    }

  }
}
