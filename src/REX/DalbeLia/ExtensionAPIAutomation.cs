/*
 * Implements IAutomation for the extension passed in at construction, with ThisMainExtension
 * giving that extension as the concrete Extension type. Compare, IsValidTemplate and Execute each
 * come in several overloads, taking either raw element objects or REX.API.REXElementData.
 */
using System;
using System.Collections.Generic;
using REX.Common;
using Autodesk.REX.Framework;

using REX.API;


namespace REX.DalbeLia
{
    public class ExtensionAPIAutomation : REXExtensionObject, IAutomation
    {

        public ExtensionAPIAutomation(REXExtension Ext) : base(Ext)
        {

        }
        internal Extension ThisMainExtension
        {
            get
            {
                // The cast throws InvalidCastException if the extension passed to the constructor
                // is not an Extension.
                return (Extension)ThisExtension;
            }
        }

        public int Compare(object st_element, object nd_element)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Execute(object element, string template)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsOwner(object element)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsValidTemplate(object element, string template)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Compare(REX.API.REXElementData ElementData, REX.API.REXElementData CmpElementData)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public REX.API.REXElementData GetElementData(object Element)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsValidTemplate(REX.API.REXElementData ElementData, string Template)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This public overload returns int, so it cannot also stand in for the interface member
        /// with the same parameters that returns List&lt;string&gt;. That member is implemented
        /// explicitly below.
        /// </summary>
        public int Execute(List<object> Element, string Template, bool Progress)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// As an explicit interface implementation, this is reachable only through an IAutomation
        /// reference, not through an ExtensionAPIAutomation variable.
        /// </summary>
        List<string> IAutomation.Execute(List<object> Element, string Template, bool Progress)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Also explicit, so it sits alongside the public int Execute(object, string) without a
        /// signature clash.
        /// </summary>
        List<string> IAutomation.Execute(object Element, string Template)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
