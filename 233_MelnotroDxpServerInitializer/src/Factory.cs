using System;
using System.Linq;
using System.Runtime.InteropServices;

using RT_ClientServerInterface;
using Melnotro.Sdk.DxpAppServer.Common;

namespace Melnotro.DxpServerInitializer
{
    [ComVisible(true)]
    public class Factory : IDxpServerInitializer
    {
        void IDxpServerInitializer.SetHostServiceName(string argName)
        {
            // Explicit implementation, so COM clients reach this only through
            // IDxpServerInitializer; "My-App 2" is stored as "MyApp".
            ServiceCallerContext.Current.HostServiceName = AdjustHostServiseName(argName);
        }

        /// <summary>
        ///  The Server only accepts specific name. Only letters are accepted. This method pulled out all garbage for names 
        /// </summary>
        /// <param name="name">Host indeified</param>
        private static string AdjustHostServiseName(string name)
        {
            // A non-empty name with no ASCII letters, such as "123", becomes an empty string; the
            // default applies only to null or empty input.
            if (!string.IsNullOrEmpty(name))
            {
                // Cut off all symbols enclude letters. No spaces, no dashes, no symbols allowed
                name = new string(name.Where(c => c < 128 && Char.IsLetter(c)).ToArray());
            }
            else
            {
                // Fix the case when the host service name is undefined
                name = "MelnotroDesigner";
            }

            return name;
        }
    }
}
