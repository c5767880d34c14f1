/*
 * Describes a missing TrueType font record. For an index within the record's font count, it puts
 * the font's name and the system default TrueType font into the replacement message; any
 * out-of-range index gives an empty string.
 */
using RT_PCB;
using GlobalVars = PCB.GlobalVars;

namespace Melnotro.HealthChecker.Converters
{
   public class HealthCheckAbsentTTFontRecordConverter : BasicRecordToIssuesConverter<IPCB_HealthCheckAbsentTTFontsRecord>
   {
      public HealthCheckAbsentTTFontRecordConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard) : base(argRecord, argBoard)
      {
      }

      public override string GetViolationDescription(int argIndex)
      {
         IPCB_HealthCheckAbsentTTFontsRecord record = GetHealthCheckRecord() as IPCB_HealthCheckAbsentTTFontsRecord;
      
         int count = record.GetCount();
         if (argIndex < 0 || argIndex >= count)
         {
            return string.Empty;
         }

         // Any step of this chain may be null; string.Format then shows the missing default font
         // as empty text.
         string defaultTTFont = GlobalVars.PCBServer?.GetState_SystemOptions()?.GetState_DefaultTTFont();
         string fontName = record.GetFontName(argIndex);
      
         return string.Format(Strings.ReplacedFontMessage, fontName, defaultTTFont);
      }
   }
}
