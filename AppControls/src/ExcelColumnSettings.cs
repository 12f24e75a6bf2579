namespace AppControls
{
   /// <summary>
   /// Export settings of a report's columns; a screen hands a new, empty one back when it chooses
   /// no columns of its own.
   /// </summary>
   public class ExcelColumnSettings : SettingBase
    {
        public ExcelColumnSettings()
        {

        }
    }
}
