/*
 * Settings object for the extension. It reads nothing from the settings XML: OnParse reports
 * success for every node it is given.
 */
using Autodesk.REX.Framework;

using REX.Common;
using REX.Controls;
using System.Windows.Forms;
using System.Xml;

using REX.DalbeLia.Resources.Strings;


namespace REX.DalbeLia
{
	internal class ExtensionSettings : REXExtensionSettings
	{
        public ExtensionSettings(REXExtension Ext)
            : base(Ext)
        {
        }

        /// <summary>
        /// Casts the base ThisExtension to the concrete Extension and throws if it is another type.
        /// </summary>
        internal Extension ThisMainExtension
        {
            get
            {
                return (Extension)ThisExtension;
            }
        }

        public override bool OnParse(XmlNode Node) 
        {
            return true;

        }
    }
}
