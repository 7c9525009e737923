/*
 * Exposes the extension's API surface. It creates one ExtensionAPIAutomation at construction,
 * sharing this extension, and returns it from Automation on every call.
 */
using REX.Common;
using Autodesk.REX.Framework;

using REX.API;

namespace REX.DalbeLia
{
    public class ExtensionAPI : REXExtensionObject, IExtensionAPI
    {
        ExtensionAPIAutomation AutomationRef;

        public ExtensionAPI(REXExtension Ext) : base(Ext)
        {
            AutomationRef = new ExtensionAPIAutomation(base.ThisExtension);
        }
        internal Extension ThisMainExtension
        {
            get
            {
                return (Extension)ThisExtension;
            }
        }
        public IAutomation Automation
        {
            get
            {
                return AutomationRef;
            }
        }

        public IReinforcement Reinforcement
        {
            get
            { 
                // Callers reaching Reinforcement through this class get null and must check it.
                return null; 
            }
        }

    }
}
