/*
 * Builds two skins by cloning the default skin under the light and dark names from Style and
 * filling both through Create with the same colour keys. Only the text, control, window and border
 * colours differ between them. The highlight, disabled, critical and warning colours are shared.
 * The iterator is lazy, so each skin is made only when enumeration reaches it.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Skins;

namespace Melnotro.Controls.Skins
{
    /// <summary>
    /// The project's skins, light and dark gray, which the skin manager makes when this assembly is
    /// registered (see MelnotroSkins): the colours Style reads from a skin by name.
    /// </summary>
    public class MelnotroSkinCreator : SkinCreator
    {
        public override IEnumerable<Skin> CreateSkins(Skin defaultSkin)
        {
            // Light gray controls, white windows and dark text.
            yield return Create(defaultSkin.Clone(Style.LightSkinName), Color.FromArgb(32, 31, 53), Color.FromArgb(240, 240, 240), Color.FromArgb(255, 255, 255), Color.FromArgb(180, 180, 180));
            yield return Create(defaultSkin.Clone(Style.DarkSkinName), Color.FromArgb(220, 220, 220), Color.FromArgb(60, 60, 60), Color.FromArgb(45, 45, 45), Color.FromArgb(90, 90, 90));
        }

        /// <summary>
        /// The given skin is changed in place and returned.
        /// </summary>
        private static Skin Create(Skin skin, Color text, Color control, Color window, Color border)
        {
            skin.Colors[CommonColors.WindowText] = text;
            skin.Colors[CommonColors.Control] = control;
            skin.Colors[CommonColors.Highlight] = Color.FromArgb(97, 130, 163);
            skin.Colors[CommonColors.HighlightText] = Color.White;
            skin.Colors[CommonColors.DisabledText] = Color.Gray;
            skin.Colors[CommonColors.DisabledControl] = control;
            skin.Colors["BorderColor"] = border;
            skin.Colors["VaultExplorerButton"] = window;
            // The active and inactive form colours are both the control colour, so forms do not
            // change colour with focus.
            skin.Colors["FormActiveColor"] = control;
            skin.Colors["FormInactiveColor"] = control;
            skin.Colors["Critical"] = Color.FromArgb(162, 98, 98);
            skin.Colors["Warning"] = Color.FromArgb(200, 160, 60);
            skin.Colors["ScrollBackgroundColor"] = control;
            // The header colour is set both in the colour table and as the header element's back
            // colour.
            skin.Colors[GridSkins.SkinHeader] = control;
            skin.GetElement(GridSkins.SkinHeader).Color.BackColor = control;
            skin.GetElement(GridSkins.SkinGridRow).Color.BackColor = window;
            skin.GetElement(GridSkins.SkinGridLine).Color.ForeColor = border;
            skin.GetElement(EditorsSkins.SkinTextBox).Color.BackColor = window;
            return skin;
        }
    }
}
