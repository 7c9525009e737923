/*
 * Declares the event and control contracts for the dialogs. A bay event carries a bay position. A
 * factory creates the section/material, description, slab thickness and support type controls, and
 * most of these take the extension. Each control interface gets and sets one parameter object and
 * raises SelectionChanged. The Set methods take the same ISectionMaterialParams,
 * IThicknessMaterialParams and ISupportTypeParams types that the Get methods return.
 */
using REX.Common;
using System;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
	public delegate void BayEventHandler(object sender, BayEventArgs e);

	/// <summary>
	/// BayOrder is the bay's position; -1 means no particular bay.
	/// </summary>
	public class BayEventArgs : EventArgs
	{
		public BayEventArgs(int bayOrder)
		{
			BayOrder = bayOrder;
		}

		public int BayOrder { get; }
	}

	/// <summary>
	/// Lets a control be set up for a given extension after it is created.
	/// </summary>
	public interface IContextSpecificControl
	{
		void SetupContextSpecificControl(REXExtension Ext);
	}

	public interface IUIFactory
	{
		UserControl CreateControlSectMat(REXExtension Ext);
		UserControl CreateControlSectMatDesc();
		UserControl CreateControlSlabThick(REXExtension Ext);
		UserControl CreateControlSupportType(REXExtension Ext);
	}

	internal interface ISupportTypeParamsControl
	{
		ISupportTypeParams GetSupportTypeParams();
		void SetSupportTypeParams(ISupportTypeParams value);

		event EventHandler SelectionChanged;
	}

	internal interface ISectionMaterialParamsControl
	{
		ISectionMaterialParams GetSectionMaterialParams();
		void SetSectionMaterialParams(ISectionMaterialParams value);
		bool ReadonlyMaterial
		{ get; set; }
		event EventHandler SelectionChanged;
	}

	internal interface IThicknessMaterialParamsControl
	{
		IThicknessMaterialParams GetThicknessMaterialParams();
		void SetThicknessMaterialParams(IThicknessMaterialParams value);

		event EventHandler SelectionChanged;
	}
}
