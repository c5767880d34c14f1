/*
 * Lets the user pick a schematic font in the standard Windows Forms font dialog, translating
 * between the schematic font manager's numeric font ids and a System.Drawing.Font. Run reads the
 * spec for the incoming id and preloads the dialog with it. On OK it asks the manager for the id
 * that matches the new choice and writes that id back through fontId.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DXP;
using DXP.Enumerations;
using Rt_Schematic;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    public class FontDialog : SCHInterfaces.IFontDialog
    {
        public bool Run(ref int fontId)
        {
            int fontSize = 0;
            int rotation = 0;
            

            bool isBold = false;
            bool isItalic = false;
            bool isStrikeout = false;
            bool isUnderline = false;

            var fontFamilyName = string.Empty;

            SchFontManager.GetFontSpec(fontId, ref fontSize, ref rotation, ref isUnderline, ref isItalic, ref isBold, ref isStrikeout, ref fontFamilyName);
            
            var dialog = new System.Windows.Forms.FontDialog
            {
                FontMustExist = true,
                ShowEffects = true
            };

            // A size of -1 from GetFontSpec leaves the dialog on its default font instead of
            // building one from the spec.
            if (fontSize != -1)
            {
                var fontStyle = FontStyle.Regular;
                if (isBold) fontStyle |= FontStyle.Bold;
                if (isItalic) fontStyle |= FontStyle.Italic;
                if (isStrikeout) fontStyle |= FontStyle.Strikeout;
                if (isUnderline) fontStyle |= FontStyle.Underline;

                dialog.Font = new Font(new FontFamily(fontFamilyName), fontSize, fontStyle);
            }

            var result = dialog.ShowDialog() == DialogResult.OK;
            
            if (result)
            {
                fontFamilyName = dialog.Font.Name;
                // Font sizes are fractional points, so the size is rounded to a whole number with
                // halves going up: 10.5 becomes 11.
                fontSize = (int)Math.Round(dialog.Font.Size, MidpointRounding.AwayFromZero);
                isBold = (dialog.Font.Style & FontStyle.Bold) == FontStyle.Bold;
                isItalic = (dialog.Font.Style & FontStyle.Italic) == FontStyle.Italic;
                isUnderline = (dialog.Font.Style & FontStyle.Underline) == FontStyle.Underline;
                isStrikeout = (dialog.Font.Style & FontStyle.Strikeout) == FontStyle.Strikeout;
                
                // Rotation is passed on unchanged from the original spec, because the dialog has
                // no rotation setting.
                fontId = SchFontManager.GetFontID(fontSize, rotation, isUnderline, isItalic, isBold, isStrikeout, fontFamilyName);
            }

            return result;
        }

        private static ISch_FontManager schFontManager;

        private static ISch_FontManager SchFontManager
        {
            get
            {
                // If the SCH module is missing or is not an ISch_ServerInterface, the field stays
                // null and the lookup is tried again on the next access.
                schFontManager ??= (GlobalVars.Client.GetServerModuleByName("SCH") as ISch_ServerInterface)
                    ?.GetState_FontManager();

                return schFontManager;
            }
        }
    }
}
