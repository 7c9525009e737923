/*
 * Hooks the module into the REX framework: Application installs a FoundationApplication, which
 * owns one Extension, forwards text requests to it, and reports fixed version strings and a fixed
 * identifier.
 */
using System;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Controls.Forms;
using REX.Controls.Common;
using System.Windows.Forms;
using System.Windows;

namespace REX.DalbeLia
{
    public class Application : Common.REXFoundationApplication
    {
        protected override void OnCreateApplication()
        {
            base.OnCreateApplication();
            this.ApplicationRef = new FoundationApplication();
        }
    }

    public class FoundationApplication : REXApplication
    {
        private Extension AppExtension;

        public FoundationApplication() : base()
        {
            // The extension is built once per application object, and every GetExtension call
            // returns that same instance.
            this.AppExtension = new Extension( this );
        }

        public override REXExtension GetExtension()
        {
            return AppExtension;
        }

        public override string GetText( string Name )
        {
            return GetExtension().OnGetText( Name );
        }

        public override string GetVersion( Autodesk.REX.Framework.REXVersionType Version )
        {
            switch ( Version )
            {
                case REXVersionType.RELEASE:        return "1.0";
                case REXVersionType.REVISION:       return "1.0";
                case REXVersionType.FOUNDATION:     return "1.0";
                case REXVersionType.UPDATE:         return "1.1";
                case REXVersionType.FRAMEWORK:      return "1.5";
            }

            // Any version kind not listed above gets an empty string.
            return "";
        }

        public override Guid GetUniqueId()
        {
            return new Guid( "00000000-813b-4964-bfb5-3237386540d6");
        }
    }
}
