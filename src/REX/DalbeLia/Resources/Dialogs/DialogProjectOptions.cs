/*
 * Edits project options: an insertion point, a rotation, new or existing structure, and a material
 * per element type. OnCreateDialog registers the four numeric edit boxes with ThisExtension.DFM
 * under string keys. OnSettingDialog uses the same keys to push values in, and OnSetttingData uses
 * them to read values back, so all three must agree on them. OnSettingDialog also rebuilds the
 * material grid and tags each row with its element type. OnSetttingData walks those rows and
 * writes the chosen codes back into GlobalMaterialsMap, and control change events go to the base
 * class's geometry or non-geometry handlers.
 */
namespace REX.DalbeLia.Resources.Dialogs;

using REX.DalbeLia.Resources.Strings;
using Autodesk.REX.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Implements the dialog for project options setting.
/// </summary>
/// <seealso cref="REX.DalbeLia.Resources.Dialogs.DialogBase" />
internal class DialogProjectOptions : DialogBase
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private IContainer components;
	private global::System.Windows.Forms.Label label_InsertionPointZ;
	/// <summary>
	/// The X, Y and Z boxes hold doubles and are bound as lengths to the DFM keys InsPointX,
	/// InsPointY and InsPointZ in OnCreateDialog.
	/// </summary>
	private global::REX.Controls.Forms.REXEditBox rexEditBox_InsertionPointX;
	private global::System.Windows.Forms.Label label_InsertionPointY;
	private global::REX.Controls.Forms.REXEditBox rexEditBox_InsertionPointZ;
	private global::System.Windows.Forms.Label label_InsertionPointX;
	private global::REX.Controls.Forms.REXEditBox rexEditBox_InsertionPointY;
	private global::System.Windows.Forms.GroupBox groupBox_Materials;
	private global::System.Windows.Forms.GroupBox groupBox_ProjectOptions;
	private global::System.Windows.Forms.CheckBox checkBox_MaterialsGlobalSettings;
	/// <summary>
	/// Column 0 shows the element-type label read-only and column 1 is the material combo; each
	/// row's Tag carries the ProjectOptions.ElemType it stands for.
	/// </summary>
	private global::System.Windows.Forms.DataGridView dataGridView_Materials;
	private global::System.Windows.Forms.RadioButton radioButton_ExistingStructure;
	private global::System.Windows.Forms.RadioButton radioButton_NewStructure;
	private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
	private global::System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
	/// <summary>
	/// Bound to the DFM key InsRotation as an angle.
	/// </summary>
	private global::REX.Controls.Forms.REXEditBox rexEditBox_Rotation;
	private global::System.Windows.Forms.Label label_InsertionPoint;
	private global::System.Windows.Forms.Label label_Rotation;
	private global::System.Windows.Forms.DataGridViewTextBoxColumn Column_ElementType;
	private global::System.Windows.Forms.DataGridViewComboBoxColumn Column_Material;

	/// <summary>
	/// Initializes a new instance of the <see cref="DialogProjectOptions"/> class.
	/// </summary>
	/// <param name="Ext">The reference to extension instance.</param>
	/// <param name="title">The title of this dialog.</param>
	/// <param name="groupTitle">Title for the group/system.</param>
	public DialogProjectOptions(REX.Common.REXExtension Ext, System.String title, System.String groupTitle)
		: base(Ext, title, groupTitle)
		=> InitializeComponent();


	/// <summary>
	/// Called when dialog has been created.
	/// </summary>
	protected override void OnCreateDialog()
	{
		base.OnCreateDialog();
		// Each key registered here is the handle that SetDataBase and GetDataBase use later, so
		// renaming one here without the others breaks that value's round trip.
		ThisExtension.DFM.AddUnitObject(rexEditBox_InsertionPointX, "InsPointX", EUnitType.Length, 1);
		ThisExtension.DFM.AddUnitObject(rexEditBox_InsertionPointY, "InsPointY", EUnitType.Length, 1);
		ThisExtension.DFM.AddUnitObject(rexEditBox_InsertionPointZ, "InsPointZ", EUnitType.Length, 1);
		ThisExtension.DFM.AddUnitObject(rexEditBox_Rotation, "InsRotation", EUnitType.Angle, 1);
		ConnectControlValidatedHandlers();
	}

	/// <summary>
	/// The grid is enabled only while global material settings are checked. Rotation is enabled
	/// only for an existing structure, read from ThisData rather than from the radio button, so it
	/// reflects the data as of the last OnSettingDialog call.
	/// </summary>
	private void UpdateGray()
	{
		dataGridView_Materials.Enabled = checkBox_MaterialsGlobalSettings.Checked;
		if (dataGridView_Materials.Enabled)
			dataGridView_Materials.ForeColor = Control.DefaultForeColor;
		else
			dataGridView_Materials.ForeColor = SystemColors.GrayText;
		rexEditBox_Rotation.Enabled = ThisData.ProjectOptions.bNewStructure == false;
	}

	/// <summary>
	/// Called when next step in dialog is setting.
	/// </summary>
	/// <param name="suppression">Situation when this method is called.</param>
	protected override void OnSettingDialog(SetDialogSuppress suppression)
	{
		base.OnSettingDialog(suppression);
		ThisExtension.DFM.SetDataBase("InsPointX", ThisData.ProjectOptions.InsertionPointX);
		ThisExtension.DFM.SetDataBase("InsPointY", ThisData.ProjectOptions.InsertionPointY);
		ThisExtension.DFM.SetDataBase("InsPointZ", ThisData.ProjectOptions.InsertionPointZ);
		ThisExtension.DFM.SetDataBase("InsRotation", ThisData.ProjectOptions.Rotation);
		radioButton_NewStructure.Checked = ThisData.ProjectOptions.bNewStructure;
		radioButton_ExistingStructure.Checked = ThisData.ProjectOptions.bNewStructure == false;

		checkBox_MaterialsGlobalSettings.Checked = ThisData.ProjectOptions.bGlobalMaterialSettings;
		GlobalMaterials gm = DataFactory.Factory.CreateGlobalMaterialsGeneral();
		// Columns[1] is Column_Material, the second column added in InitializeComponent; its Items
		// list is shared by every combo cell in the column.
		DataGridViewComboBoxCell.ObjectCollection items = (dataGridView_Materials.Columns[1] as DataGridViewComboBoxColumn).Items;
		// Adding missing names and then removing extras makes the item list match gm.AllMaterials
		// without clearing it.
		foreach (System.String mat in gm.AllMaterials)
		{
			if (items.Contains(mat) == false)
				items.Add(mat);
		}
		// Walks backwards so RemoveAt does not shift indexes not yet visited; with items A, B, C
		// and B no longer valid, i=2 keeps C, i=1 removes B and i=0 keeps A.
		for (System.Int32 i = items.Count - 1; i >= 0; i--)
		{
			if (gm.AllMaterials.Contains(items[i].ToString()) == false)
				items.RemoveAt(i);
		}
		Int32 row_index = 0;
		// One grid row per map key, in the map's enumeration order; existing rows are reused by
		// index.
		foreach (var v in ThisData.ProjectOptions.GlobalMaterialsMap.Keys)
		{
			String tag_name;

			switch (v)
			{
				case ProjectOptions.ElemType.bolt:
					tag_name = Texts.Bolts;
					break;
				case ProjectOptions.ElemType.column:
					tag_name = Texts.Columns;
					break;
				case ProjectOptions.ElemType.lowerChord:
					tag_name = Texts.LowerChords;
					break;
				case ProjectOptions.ElemType.upperChord:
					tag_name = Texts.UpperChords;
					break;
				case ProjectOptions.ElemType.trussDiag:
					tag_name = Texts.TrussDiags;
					break;
				case ProjectOptions.ElemType.trussColumn:
					tag_name = Texts.TrussColumns;
					break;
				case ProjectOptions.ElemType.platformBeam:
					tag_name = Texts.PlatformBeams;
					break;
				case ProjectOptions.ElemType.platformColumn:
					tag_name = Texts.PlatformColumns;
					break;
				case ProjectOptions.ElemType.eave:
					tag_name = Texts.Eaves;
					break;
				case ProjectOptions.ElemType.attic:
					tag_name = Texts.Attics;
					break;
				case ProjectOptions.ElemType.purlin:
					tag_name = Texts.Purlins;
					break;
				case ProjectOptions.ElemType.crestBeam:
					tag_name = Texts.CrestBeams;
					break;
				case ProjectOptions.ElemType.cornerBeam:
					tag_name = Texts.CornerBeams;
					break;
				case ProjectOptions.ElemType.bracingWall:
					tag_name = Texts.BracingWalls;
					break;
				case ProjectOptions.ElemType.bracingRoof:
					tag_name = Texts.BracingRoofs;
					break;
				case ProjectOptions.ElemType.outerFrameBeam:
					tag_name = Texts.OuterFrameBeams;
					break;
				case ProjectOptions.ElemType.outerFrameColumn:
					tag_name = Texts.OuterFrameColumns;
					break;
				case ProjectOptions.ElemType.outerFrameBracing:
					tag_name = Texts.OuterFrameBracings;
					break;
				case ProjectOptions.ElemType.cantilever:
					tag_name = Texts.Cantilevers;
					break;
				// Element types without a translated label show their enum name.
				default:
					tag_name = v.ToString();
					break;
			}
			// AllowUserToAddRows is false, so Rows.Count counts only data rows; rows are appended
			// until row_index exists.
			while (row_index > dataGridView_Materials.Rows.Count - 1)
			{
				dataGridView_Materials.Rows.Add();
			}
			dataGridView_Materials.Rows[row_index].Cells[0].Value = tag_name;
			String mat_code = ThisData.ProjectOptions.GlobalMaterialsMap[v];
			// A combo cell whose value is not among its Items makes the DataGridView raise a data
			// error, so unknown codes show gm.DefaultMaterial instead. The map keeps the old code
			// until OnSetttingData writes this cell back.
			if (items.Contains(mat_code))
				dataGridView_Materials.Rows[row_index].Cells[1].Value = mat_code;
			else
				dataGridView_Materials.Rows[row_index].Cells[1].Value = gm.DefaultMaterial;
			// OnSetttingData uses this tag, not the label text, to map the row back to its key.
			dataGridView_Materials.Rows[row_index].Tag = v;
			row_index++;
		}
		// Drops surplus rows from the end; with 3 keys and 5 rows, row 4 and then row 3 are
		// removed.
		while (row_index < dataGridView_Materials.Rows.Count)
			dataGridView_Materials.Rows.RemoveAt(dataGridView_Materials.Rows.Count - 1);
		UpdateGray();
	}

	/// <summary>
	/// Called when data in dialog is setting.
	/// </summary>
	protected override void OnSetttingData()
	{
		base.OnSetttingData();
		// Only the new-structure button is read; both buttons share one group box, so at most one
		// is checked.
		ThisData.ProjectOptions.bNewStructure = radioButton_NewStructure.Checked;
		// GetDataBase values are cast directly, so each key must hold a boxed double.
		ThisData.ProjectOptions.InsertionPointX = (System.Double)ThisExtension.DFM.GetDataBase("InsPointX");
		ThisData.ProjectOptions.InsertionPointY = (System.Double)ThisExtension.DFM.GetDataBase("InsPointY");
		ThisData.ProjectOptions.InsertionPointZ = (System.Double)ThisExtension.DFM.GetDataBase("InsPointZ");
		ThisData.ProjectOptions.bGlobalMaterialSettings = checkBox_MaterialsGlobalSettings.Checked;
		ThisData.ProjectOptions.Rotation = (System.Double)ThisExtension.DFM.GetDataBase("InsRotation");
		foreach (DataGridViewRow dataGridViewRow in dataGridView_Materials.Rows)
		{
			// The unboxing relies on OnSettingDialog having tagged every row first.
			ProjectOptions.ElemType tag = (ProjectOptions.ElemType)dataGridViewRow.Tag;
			String code = (String)dataGridViewRow.Cells[1].Value;
			// An empty material cell leaves the map's previous code for that type.
			if (code != null)
				ThisData.ProjectOptions.GlobalMaterialsMap[tag] = code;
		}
		// Materials are pushed into the bays only when global settings are on; otherwise the map
		// is stored but not applied.
		if (ThisData.ProjectOptions.bGlobalMaterialSettings)
			ThisData.Bays.SetGlobalMaterials(DataFactory.Factory.CreateGlobalMaterialsGeneral(), ThisData.ProjectOptions.GlobalMaterialsMap);
	}

	/// <summary>
	/// Connects the control values handlers.
	/// </summary>
	protected override void ConnectControlValidatedHandlers()
	{
		base.ConnectControlValidatedHandlers();
		// Toggling global materials counts as a non-geometric change, while the structure choice
		// counts as geometric.
		checkBox_MaterialsGlobalSettings.CheckedChanged += DialogBase_NonGeomControlValidated;
		radioButton_ExistingStructure.CheckedChanged += DialogBase_GeomControlValidated;
		// Switching structure raises CheckedChanged on both buttons, one unchecking and one
		// checking, so the geometry handler runs twice per switch.
		radioButton_NewStructure.CheckedChanged += DialogBase_GeomControlValidated;
	}
	private void dataGridView_Materials_CellValidated(object sender, DataGridViewCellEventArgs e)
	{
		// Only edits in the material column trigger validation; the element-type column is
		// read-only.
		if (e.ColumnIndex == 1) DialogBase_NonGeomControlValidated(sender, e);
	}

	/// <summary>
	/// Releases the unmanaged resources used by the Windows.Forms.Control and its child controls and optionally releases the managed resources.
	/// </summary>
	/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Builds the controls, applies text and layout from the class's resources and places them into
	/// two group boxes, with layout suspended until all properties are set.
	/// </summary>
	private void InitializeComponent()
	{
		global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(DialogProjectOptions));
		label_InsertionPointZ = new global::System.Windows.Forms.Label();
		rexEditBox_InsertionPointX = new global::REX.Controls.Forms.REXEditBox();
		label_InsertionPointY = new global::System.Windows.Forms.Label();
		rexEditBox_InsertionPointZ = new global::REX.Controls.Forms.REXEditBox();
		label_InsertionPointX = new global::System.Windows.Forms.Label();
		rexEditBox_InsertionPointY = new global::REX.Controls.Forms.REXEditBox();
		groupBox_Materials = new global::System.Windows.Forms.GroupBox();
		dataGridView_Materials = new System.Windows.Forms.DataGridView();
		checkBox_MaterialsGlobalSettings = new global::System.Windows.Forms.CheckBox();
		groupBox_ProjectOptions = new global::System.Windows.Forms.GroupBox();
		label_Rotation = new global::System.Windows.Forms.Label();
		label_InsertionPoint = new global::System.Windows.Forms.Label();
		rexEditBox_Rotation = new global::REX.Controls.Forms.REXEditBox();
		radioButton_ExistingStructure = new global::System.Windows.Forms.RadioButton();
		radioButton_NewStructure = new global::System.Windows.Forms.RadioButton();
		dataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
		dataGridViewComboBoxColumn1 = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
		Column_ElementType = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
		Column_Material = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
		groupBox_Materials.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)(dataGridView_Materials)).BeginInit();
		groupBox_ProjectOptions.SuspendLayout();
		SuspendLayout();
		// 
		// label_InsertionPointZ
		// 
		resources.ApplyResources(label_InsertionPointZ, "label_InsertionPointZ");
		label_InsertionPointZ.Name = "label_InsertionPointZ";
		// 
		// rexEditBox_InsertionPointX
		// 
		rexEditBox_InsertionPointX.BackColor = global::System.Drawing.SystemColors.Window;
		rexEditBox_InsertionPointX.ColorBackgroundDisabled = global::System.Drawing.Color.LightGray;
		rexEditBox_InsertionPointX.ColorBackgroundNeutral = global::System.Drawing.SystemColors.Window;
		rexEditBox_InsertionPointX.ColorBackgroundStandard = global::System.Drawing.Color.LightGray;
		rexEditBox_InsertionPointX.Complex = false;
		rexEditBox_InsertionPointX.ComplexSpaceSeparator = false;
		rexEditBox_InsertionPointX.ComplexUnitOnEnd = false;
		rexEditBox_InsertionPointX.CorrectValue = "";
		rexEditBox_InsertionPointX.DataType = global::REX.Controls.Common.EControlType.Double;
		rexEditBox_InsertionPointX.Epsilon = 0D;
		rexEditBox_InsertionPointX.InvalidCharacters = "";
		resources.ApplyResources(rexEditBox_InsertionPointX, "rexEditBox_InsertionPointX");
		rexEditBox_InsertionPointX.MaxTokens = 0;
		rexEditBox_InsertionPointX.MinTokens = 0;
		rexEditBox_InsertionPointX.Name = "rexEditBox_InsertionPointX";
		rexEditBox_InsertionPointX.OnDisableAction = global::REX.Controls.Common.EOnDisable.CopyToValue;
		rexEditBox_InsertionPointX.OriginalTextOnEnter = false;
		rexEditBox_InsertionPointX.RangeMax = 0D;
		rexEditBox_InsertionPointX.RangeMin = 0D;
		rexEditBox_InsertionPointX.RememberCorrect = true;
		rexEditBox_InsertionPointX.RoundingFractional = global::REX.Controls.Common.EFractialRound.Round;
		rexEditBox_InsertionPointX.RoundingIncrement = 1E-08D;
		rexEditBox_InsertionPointX.Separator = ".";
		// 
		// label_InsertionPointY
		// 
		resources.ApplyResources(label_InsertionPointY, "label_InsertionPointY");
		label_InsertionPointY.Name = "label_InsertionPointY";
		// 
		// rexEditBox_InsertionPointZ
		// 
		rexEditBox_InsertionPointZ.BackColor = global::System.Drawing.SystemColors.Window;
		rexEditBox_InsertionPointZ.ColorBackgroundDisabled = global::System.Drawing.Color.LightGray;
		rexEditBox_InsertionPointZ.ColorBackgroundNeutral = global::System.Drawing.SystemColors.Window;
		rexEditBox_InsertionPointZ.ColorBackgroundStandard = global::System.Drawing.Color.LightGray;
		rexEditBox_InsertionPointZ.Complex = false;
		rexEditBox_InsertionPointZ.ComplexSpaceSeparator = false;
		rexEditBox_InsertionPointZ.ComplexUnitOnEnd = false;
		rexEditBox_InsertionPointZ.CorrectValue = "";
		rexEditBox_InsertionPointZ.DataType = global::REX.Controls.Common.EControlType.Double;
		rexEditBox_InsertionPointZ.Epsilon = 0D;
		rexEditBox_InsertionPointZ.InvalidCharacters = "";
		resources.ApplyResources(rexEditBox_InsertionPointZ, "rexEditBox_InsertionPointZ");
		rexEditBox_InsertionPointZ.MaxTokens = 0;
		rexEditBox_InsertionPointZ.MinTokens = 0;
		rexEditBox_InsertionPointZ.Name = "rexEditBox_InsertionPointZ";
		rexEditBox_InsertionPointZ.OnDisableAction = global::REX.Controls.Common.EOnDisable.CopyToValue;
		rexEditBox_InsertionPointZ.OriginalTextOnEnter = false;
		rexEditBox_InsertionPointZ.RangeMax = 0D;
		rexEditBox_InsertionPointZ.RangeMin = 0D;
		rexEditBox_InsertionPointZ.RememberCorrect = true;
		rexEditBox_InsertionPointZ.RoundingFractional = global::REX.Controls.Common.EFractialRound.Round;
		rexEditBox_InsertionPointZ.RoundingIncrement = 1E-08D;
		rexEditBox_InsertionPointZ.Separator = ".";
		// 
		// label_InsertionPointX
		// 
		resources.ApplyResources(label_InsertionPointX, "label_InsertionPointX");
		label_InsertionPointX.Name = "label_InsertionPointX";
		// 
		// rexEditBox_InsertionPointY
		// 
		rexEditBox_InsertionPointY.BackColor = global::System.Drawing.SystemColors.Window;
		rexEditBox_InsertionPointY.ColorBackgroundDisabled = global::System.Drawing.Color.LightGray;
		rexEditBox_InsertionPointY.ColorBackgroundNeutral = global::System.Drawing.SystemColors.Window;
		rexEditBox_InsertionPointY.ColorBackgroundStandard = global::System.Drawing.Color.LightGray;
		rexEditBox_InsertionPointY.Complex = false;
		rexEditBox_InsertionPointY.ComplexSpaceSeparator = false;
		rexEditBox_InsertionPointY.ComplexUnitOnEnd = false;
		rexEditBox_InsertionPointY.CorrectValue = "";
		rexEditBox_InsertionPointY.DataType = global::REX.Controls.Common.EControlType.Double;
		rexEditBox_InsertionPointY.Epsilon = 0D;
		rexEditBox_InsertionPointY.InvalidCharacters = "";
		resources.ApplyResources(rexEditBox_InsertionPointY, "rexEditBox_InsertionPointY");
		rexEditBox_InsertionPointY.MaxTokens = 0;
		rexEditBox_InsertionPointY.MinTokens = 0;
		rexEditBox_InsertionPointY.Name = "rexEditBox_InsertionPointY";
		rexEditBox_InsertionPointY.OnDisableAction = global::REX.Controls.Common.EOnDisable.CopyToValue;
		rexEditBox_InsertionPointY.OriginalTextOnEnter = false;
		rexEditBox_InsertionPointY.RangeMax = 0D;
		rexEditBox_InsertionPointY.RangeMin = 0D;
		rexEditBox_InsertionPointY.RememberCorrect = true;
		rexEditBox_InsertionPointY.RoundingFractional = global::REX.Controls.Common.EFractialRound.Round;
		rexEditBox_InsertionPointY.RoundingIncrement = 1E-08D;
		rexEditBox_InsertionPointY.Separator = ".";
		// 
		// groupBox_Materials
		// 
		groupBox_Materials.Controls.Add(dataGridView_Materials);
		groupBox_Materials.Controls.Add(checkBox_MaterialsGlobalSettings);
		resources.ApplyResources(groupBox_Materials, "groupBox_Materials");
		groupBox_Materials.Name = "groupBox_Materials";
		groupBox_Materials.TabStop = false;
		// 
		// dataGridView_Materials
		// 
		dataGridView_Materials.AllowUserToAddRows = false;
		dataGridView_Materials.AllowUserToDeleteRows = false;
		dataGridView_Materials.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dataGridView_Materials.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] { Column_ElementType, Column_Material });
		dataGridView_Materials.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
		resources.ApplyResources(dataGridView_Materials, "dataGridView_Materials");
		dataGridView_Materials.Name = "dataGridView_Materials";
		dataGridView_Materials.CellValidated += dataGridView_Materials_CellValidated;
		// 
		// checkBox_MaterialsGlobalSettings
		// 
		resources.ApplyResources(checkBox_MaterialsGlobalSettings, "checkBox_MaterialsGlobalSettings");
		checkBox_MaterialsGlobalSettings.Name = "checkBox_MaterialsGlobalSettings";
		checkBox_MaterialsGlobalSettings.UseVisualStyleBackColor = true;
		// 
		// groupBox_ProjectOptions
		// 
		groupBox_ProjectOptions.Controls.Add(label_Rotation);
		groupBox_ProjectOptions.Controls.Add(label_InsertionPoint);
		groupBox_ProjectOptions.Controls.Add(rexEditBox_Rotation);
		groupBox_ProjectOptions.Controls.Add(radioButton_ExistingStructure);
		groupBox_ProjectOptions.Controls.Add(radioButton_NewStructure);
		groupBox_ProjectOptions.Controls.Add(rexEditBox_InsertionPointY);
		groupBox_ProjectOptions.Controls.Add(label_InsertionPointX);
		groupBox_ProjectOptions.Controls.Add(label_InsertionPointZ);
		groupBox_ProjectOptions.Controls.Add(rexEditBox_InsertionPointZ);
		groupBox_ProjectOptions.Controls.Add(rexEditBox_InsertionPointX);
		groupBox_ProjectOptions.Controls.Add(label_InsertionPointY);
		resources.ApplyResources(groupBox_ProjectOptions, "groupBox_ProjectOptions");
		groupBox_ProjectOptions.Name = "groupBox_ProjectOptions";
		groupBox_ProjectOptions.TabStop = false;
		// 
		// label_Rotation
		// 
		resources.ApplyResources(label_Rotation, "label_Rotation");
		label_Rotation.Name = "label_Rotation";
		// 
		// label_InsertionPoint
		// 
		resources.ApplyResources(label_InsertionPoint, "label_InsertionPoint");
		label_InsertionPoint.Name = "label_InsertionPoint";
		// 
		// rexEditBox_Rotation
		// 
		rexEditBox_Rotation.BackColor = global::System.Drawing.SystemColors.Window;
		rexEditBox_Rotation.ColorBackgroundDisabled = global::System.Drawing.Color.LightGray;
		rexEditBox_Rotation.ColorBackgroundNeutral = global::System.Drawing.SystemColors.Window;
		rexEditBox_Rotation.ColorBackgroundStandard = global::System.Drawing.Color.LightGray;
		rexEditBox_Rotation.Complex = false;
		rexEditBox_Rotation.ComplexSpaceSeparator = false;
		rexEditBox_Rotation.ComplexUnitOnEnd = false;
		rexEditBox_Rotation.CorrectValue = "";
		rexEditBox_Rotation.DataType = global::REX.Controls.Common.EControlType.Double;
		rexEditBox_Rotation.Epsilon = 0D;
		rexEditBox_Rotation.InvalidCharacters = "";
		resources.ApplyResources(rexEditBox_Rotation, "rexEditBox_Rotation");
		rexEditBox_Rotation.MaxTokens = 0;
		rexEditBox_Rotation.MinTokens = 0;
		rexEditBox_Rotation.Name = "rexEditBox_Rotation";
		rexEditBox_Rotation.OnDisableAction = global::REX.Controls.Common.EOnDisable.CopyToValue;
		rexEditBox_Rotation.OriginalTextOnEnter = false;
		rexEditBox_Rotation.RangeMax = 0D;
		rexEditBox_Rotation.RangeMin = 0D;
		rexEditBox_Rotation.RememberCorrect = true;
		rexEditBox_Rotation.RoundingFractional = global::REX.Controls.Common.EFractialRound.Round;
		rexEditBox_Rotation.RoundingIncrement = 1E-08D;
		rexEditBox_Rotation.Separator = ".";
		// 
		// radioButton_ExistingStructure
		// 
		resources.ApplyResources(radioButton_ExistingStructure, "radioButton_ExistingStructure");
		radioButton_ExistingStructure.Name = "radioButton_ExistingStructure";
		radioButton_ExistingStructure.TabStop = true;
		radioButton_ExistingStructure.UseVisualStyleBackColor = true;
		// 
		// radioButton_NewStructure
		// 
		resources.ApplyResources(radioButton_NewStructure, "radioButton_NewStructure");
		radioButton_NewStructure.Name = "radioButton_NewStructure";
		radioButton_NewStructure.TabStop = true;
		radioButton_NewStructure.UseVisualStyleBackColor = true;
		// 
		// dataGridViewTextBoxColumn1
		// 
		resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
		dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
		dataGridViewTextBoxColumn1.ReadOnly = true;
		// 
		// dataGridViewComboBoxColumn1
		// 
		resources.ApplyResources(dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
		dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
		// 
		// Column_ElementType
		// 
		resources.ApplyResources(Column_ElementType, "Column_ElementType");
		Column_ElementType.Name = "Column_ElementType";
		Column_ElementType.ReadOnly = true;
		// 
		// Column_Material
		// 
		resources.ApplyResources(Column_Material, "Column_Material");
		Column_Material.Name = "Column_Material";
		// 
		// this
		// 
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(groupBox_ProjectOptions);
		Controls.Add(groupBox_Materials);
		Name = "DialogProjectOptions";
		groupBox_Materials.ResumeLayout(false);
		groupBox_Materials.PerformLayout();
		((global::System.ComponentModel.ISupportInitialize)(dataGridView_Materials)).EndInit();
		groupBox_ProjectOptions.ResumeLayout(false);
		groupBox_ProjectOptions.PerformLayout();
		ResumeLayout(false);
	}
}
