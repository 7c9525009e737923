/*
 * Edits one bay's bracing settings and copies them between the bay's bracing data and the dialog's
 * controls. OnCreateDialog adds three image-combo columns to the grid and binds the edit boxes to
 * DFM keys NBR, NJP, HWL and HWR with minimum values. OnSettingDialog pushes ThisBay.Bracings into
 * those keys, the section-material controls and one grid row per span, then refreshes enabled
 * states. OnSetttingData reads the same controls and keys back into ThisBay.Bracings. Focus
 * handlers on left- and right-side controls call the matching side callbacks.
 */
using Autodesk.REX.Framework;
using REX.Common;
using REX.Controls;
using REX.Controls.Forms;
using REXIndexLabel = REX.Common.Engine.Controls.REXIndexLabel;
using REX.DalbeLia.Main;
using REX.DalbeLia.Resources;
using REX.DalbeLia.Resources.Other;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs;

/// <summary>
/// Dialog page built on DialogForBayBase, whose ThisBay, ThisExtension and ThisData supply the data
/// edited here.
/// </summary>
internal class DialogBracings : DialogForBayBase
{
   private System.ComponentModel.IContainer components;
   private GroupBox groupBox_Definition;
   private GroupBox groupBox_Dimmennsions;
   private GroupBox groupBox_WallBracing;
   private GroupBox groupBox_RoofBracing;
   private DataGridView dataGridView_Definition;
   private RadioButton radioButton_JoinedPurlins;
   private RadioButton radioButton_NumberBracings;
   private REXEditBox rexEditBox_NJP;
   private REXEditBox rexEditBox_NBR;
   private REXIndexLabel label_HWR;
   private REXIndexLabel label_HWL;
   private REXEditBox rexEditBox_HWR;
   private REXEditBox rexEditBox_HWL;
   private ControlSectMatPlaceholder controlSectMat_WallBracingRight;
   private ControlSectMatPlaceholder controlSectMat_WallBracingLeft;
   private ControlSectMatDescPlaceholder controlSectMatDesc_WallBracing;
   private Label label2;
   private Label label1;
   private ControlSectMatPlaceholder controlSectMat_RoofBracing;
   private ControlSectMatDescPlaceholder controlSectMatDesc_RoofBracing;
   private Label label_hl;
   private Label label_hp;
   private DataGridViewTextBoxColumn ColumnSpan;

   public DialogBracings(REXExtension Ext, string title, string groupTitle) : base(Ext, title, groupTitle)
   {
      InitializeComponent();
   }

   /// <summary>
   /// Copies control state back into ThisBay.Bracings: the joined-purlins radio gives noconnected
   /// and anything else gives number, and NBR and NJP are cast to int while the heights are stored
   /// as read.
   /// </summary>
   protected override void OnSetttingData()
   {
      base.OnSetttingData();
      if (radioButton_JoinedPurlins.Checked)
      {
         ThisBay.Bracings.Bracing = BracingsParams.BracingDef.noconnected;
      }
      else
      {
         ThisBay.Bracings.Bracing = BracingsParams.BracingDef.number;
      }
      ThisBay.Bracings.NBR = (int)ThisExtension.DFM.GetDataBase("NBR");
      ThisBay.Bracings.NJP = (int)ThisExtension.DFM.GetDataBase("NJP");

      ThisBay.Bracings.HWL = ThisExtension.DFM.GetDataBase("HWL");
      ThisBay.Bracings.HWR = ThisExtension.DFM.GetDataBase("HWR");
      ThisBay.Bracings.LWallBracingSectMat.Value = controlSectMat_WallBracingLeft.SectMaterData;
      ThisBay.Bracings.RWallBracingSectMat.Value = controlSectMat_WallBracingRight.SectMaterData;
      ThisBay.Bracings.RoofBracingSectMat.Value = controlSectMat_RoofBracing.SectMaterData;
      //purlins
      ThisBay.Bracings.Purlins.Clear();
      // Purlins is cleared and rebuilt from the rows, so a span with no row drops out. Cell 0
      // holds the 1-based span number: a row showing 3 gives key 2. Cells 1 to 3 hold the integer
      // combo items, which are cast back to the bracing enums.
      foreach (DataGridViewRow r in dataGridView_Definition.Rows)
      {
         SpanBracingData s = new SpanBracingData();
         s.nSpanIndex = ((int)r.Cells[0].Value - 1);
         s.LeftWall = (SpanBracingData.WallBracingType)r.Cells[1].Value;
         s.Roof = (SpanBracingData.RoofBracingType)r.Cells[2].Value;
         s.RightWall = (SpanBracingData.WallBracingType)r.Cells[3].Value;
         ThisBay.Bracings.Purlins[s.nSpanIndex] = s;
      }
   }

   protected override void OnSettingDialog(SetDialogSuppress suppression)
   {
      base.OnSettingDialog(suppression);
      // If Bracing matches neither value, both radio buttons end up unchecked.
      radioButton_JoinedPurlins.Checked = (ThisBay.Bracings.Bracing == BracingsParams.BracingDef.noconnected);
      radioButton_NumberBracings.Checked = (ThisBay.Bracings.Bracing == BracingsParams.BracingDef.number);
      // Values go through DFM under the keys bound to the edit boxes in OnCreateDialog, which is
      // how the boxes receive them.
      ThisExtension.DFM.SetDataBase("NBR", ThisBay.Bracings.NBR);
      ThisExtension.DFM.SetDataBase("NJP", ThisBay.Bracings.NJP);
      ThisExtension.DFM.SetDataBase("HWL", ThisBay.Bracings.HWL);
      ThisExtension.DFM.SetDataBase("HWR", ThisBay.Bracings.HWR);
      controlSectMat_WallBracingLeft.SectMaterData = ThisBay.Bracings.LWallBracingSectMat.Value;
      controlSectMat_WallBracingRight.SectMaterData = ThisBay.Bracings.RWallBracingSectMat.Value;
      controlSectMat_RoofBracing.SectMaterData = ThisBay.Bracings.RoofBracingSectMat.Value;
      // purlins
      int nIndexPurlins = ThisData.BaysCollectionParams.N - 1;
      // The grid needs N - 1 rows. Surplus rows are removed from the end, then the shortfall is
      // appended in one Add call. For example, N = 5 gives 4 rows.
      while (dataGridView_Definition.Rows.Count > nIndexPurlins)
      {
         dataGridView_Definition.Rows.RemoveAt(dataGridView_Definition.Rows.Count - 1);
      }
      if (nIndexPurlins > dataGridView_Definition.Rows.Count)
      {
         dataGridView_Definition.Rows.Add(nIndexPurlins - dataGridView_Definition.Rows.Count);
      }
      for (int i = 0; i < nIndexPurlins; i++)
      {
         SpanBracingData s = null;
         // Rows run in reverse span order. With 4 rows, row 0 shows span index 3 as "4" and row 3
         // shows span index 0 as "1". A span missing from Purlins gets 0 in all three combo cells.
         int nSpanIndex = nIndexPurlins - i - 1;
         int rowIndex = i;
         if (ThisBay.Bracings.Purlins.ContainsKey(nSpanIndex))
         {
            s = ThisBay.Bracings.Purlins[nSpanIndex];
         }
         dataGridView_Definition.Rows[rowIndex].Cells[0].Value = nSpanIndex + 1;
         if (s != null)
         {
            dataGridView_Definition.Rows[rowIndex].Cells[1].Value = (int)s.LeftWall;
            dataGridView_Definition.Rows[rowIndex].Cells[2].Value = (int)s.Roof;
            dataGridView_Definition.Rows[rowIndex].Cells[3].Value = (int)s.RightWall;
         }
         else
         {
            dataGridView_Definition.Rows[rowIndex].Cells[1].Value = 0;
            dataGridView_Definition.Rows[rowIndex].Cells[2].Value = 0;
            dataGridView_Definition.Rows[rowIndex].Cells[3].Value = 0;
         }
      }
      //grey
      UpdateGray();
   }

   /// <summary>
   /// EnableDialog runs first unless the bay is referencing, then single controls are set. A final
   /// DisableDialog for a referencing bay overrides those settings. Each count box is enabled only
   /// while its own radio button is checked.
   /// </summary>
   private void UpdateGray()
   {
      if (!ThisBay.IsReferencing) EnableDialog();

      radioButton_JoinedPurlins.Enabled = ThisBay.Purlins.PurlinsEnabled;
      rexEditBox_NJP.Enabled = radioButton_JoinedPurlins.Checked;
      rexEditBox_NBR.Enabled = radioButton_NumberBracings.Checked;
      if (ThisBay.IsReferencing) DisableDialog();
   }

   protected override void ConnectControlValidatedHandlers()
   {
      base.ConnectControlValidatedHandlers();
      // Toggling either radio button raises the same geometry-validated path as grid edits.
      radioButton_NumberBracings.CheckedChanged += DialogBase_GeomControlValidated;
      radioButton_JoinedPurlins.CheckedChanged += DialogBase_GeomControlValidated;
   }

   protected override void OnCreateDialog()
   {
      base.OnCreateDialog();
      // These columns follow the designer's span column at index 0, so indices 1, 2 and 3 are left
      // wall, roof and right wall. The left wall uses the reversed wall images.
      dataGridView_Definition.Columns.Add(new DataGridViewImageComboBoxColumn(WallBracings.ImagesRev));
      dataGridView_Definition.Columns.Add(new DataGridViewImageComboBoxColumn(RoofBracings.Images));
      dataGridView_Definition.Columns.Add(new DataGridViewImageComboBoxColumn(WallBracings.Images));
      dataGridView_Definition.Columns[1].Name = Strings.Texts.LeftWall;
      dataGridView_Definition.Columns[2].Name = Strings.Texts.Roof;
      dataGridView_Definition.Columns[3].Name = Strings.Texts.RightWall;
      dataGridView_Definition.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
      dataGridView_Definition.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
      dataGridView_Definition.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
      dataGridView_Definition.Columns[1].FillWeight = 200;
      // The items are the integers 0 to Count - 1, matching the int values OnSettingDialog writes
      // into the cells.
      for (int i = 0; i < WallBracings.Count; i++)
      {
         ((DataGridViewImageComboBoxColumn)dataGridView_Definition.Columns[1]).Items.Add(i);
      }
      dataGridView_Definition.Columns[2].FillWeight = 200;
      for (int i = 0; i < RoofBracings.Count; i++)
      {
         ((DataGridViewImageComboBoxColumn)dataGridView_Definition.Columns[2]).Items.Add(i);
      }
      dataGridView_Definition.Columns[3].FillWeight = 200;
      for (int i = 0; i < WallBracings.Count; i++)
      {
         ((DataGridViewImageComboBoxColumn)dataGridView_Definition.Columns[3]).Items.Add(i);
      }
      // NBR and NJP are bound as plain numbers; HWL and HWR use the default unit type.
      ThisExtension.DFM.AddUnitObject(rexEditBox_NBR, "NBR", EUnitType.Number);
      ThisExtension.DFM.AddUnitObject(rexEditBox_NJP, "NJP", EUnitType.Number);
      ThisExtension.DFM.AddUnitObject(rexEditBox_HWL, "HWL");
      ThisExtension.DFM.AddUnitObject(rexEditBox_HWR, "HWR");
      // Minimums: NBR at least 1, NJP at least 2, each height at least 0.01.
      ThisExtension.DFM.SetBaseMinValue("NBR", true, 1);
      ThisExtension.DFM.SetBaseMinValue("NJP", true, 2);
      ThisExtension.DFM.SetBaseMinValue("HWL", true, 0.01);
      ThisExtension.DFM.SetBaseMinValue("HWR", true, 0.01);
      PresentationControl.Image = Images.LayoutBracings_3D;
      PresentationControl.DefaultLookDirection = ControlPresentation.Direction.dir3D;
   }

   /// <summary>
   /// Wired to both CellValidated and CellValueChanged, so a combo change triggers validation
   /// without the cell losing focus.
   /// </summary>
   private void dataGridView_Definition_CellValidated(object sender, DataGridViewCellEventArgs e)
   {
      DialogBase_GeomControlValidated(sender, e);
   }

   /// <summary>
   /// Only the wall columns trigger a side callback; the span and roof columns do nothing.
   /// </summary>
   private void dataGridView_Definition_CellEnter(object sender, DataGridViewCellEventArgs e)
   {
      if (e.ColumnIndex == 1) OnEnterLeftSideControl();
      if (e.ColumnIndex == 3) OnEnterRightSideControl();
   }

   /// <summary>
   /// This and the next three Enter handlers link each wall material control and height box to its
   /// side, the same way the grid's wall columns do.
   /// </summary>
   private void controlSectMat_WallBracingRight_Enter(object sender, System.EventArgs e)
   {
      OnEnterRightSideControl();
   }

   private void controlSectMat_WallBracingLeft_Enter(object sender, System.EventArgs e)
   {
      OnEnterLeftSideControl();
   }

   private void rexEditBox_HWR_Enter(object sender, System.EventArgs e)
   {
      OnEnterRightSideControl();
   }

   private void rexEditBox_HWL_Enter(object sender, System.EventArgs e)
   {
      OnEnterLeftSideControl();
   }

   /// <summary>
   /// Disposes designer components before the base dialog's own cleanup.
   /// </summary>
   protected override void Dispose(bool disposing)
   {
      if (disposing && (components != null))
      {
         components.Dispose();
      }
      base.Dispose(disposing);
   }

   /// <summary>
   /// Designer layout. The grid starts with only the read-only span column, and users cannot add or
   /// delete rows, so OnSettingDialog alone sets the row count.
   /// </summary>
   private void InitializeComponent()
   {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogBracings));
      this.groupBox_Definition = new System.Windows.Forms.GroupBox();
      this.dataGridView_Definition = new System.Windows.Forms.DataGridView();
      this.ColumnSpan = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.radioButton_JoinedPurlins = new System.Windows.Forms.RadioButton();
      this.radioButton_NumberBracings = new System.Windows.Forms.RadioButton();
      this.rexEditBox_NJP = new REX.Controls.Forms.REXEditBox();
      this.rexEditBox_NBR = new REX.Controls.Forms.REXEditBox();
      this.groupBox_Dimmennsions = new System.Windows.Forms.GroupBox();
      this.label_HWR = new REX.Common.Engine.Controls.REXIndexLabel();
      this.label_HWL = new REX.Common.Engine.Controls.REXIndexLabel();
      this.rexEditBox_HWR = new REX.Controls.Forms.REXEditBox();
      this.rexEditBox_HWL = new REX.Controls.Forms.REXEditBox();
      this.groupBox_WallBracing = new System.Windows.Forms.GroupBox();
      this.controlSectMat_WallBracingRight = new REX.DalbeLia.Resources.Dialogs.ControlSectMatPlaceholder();
      this.controlSectMat_WallBracingLeft = new REX.DalbeLia.Resources.Dialogs.ControlSectMatPlaceholder();
      this.controlSectMatDesc_WallBracing = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.groupBox_RoofBracing = new System.Windows.Forms.GroupBox();
      this.controlSectMat_RoofBracing = new REX.DalbeLia.Resources.Dialogs.ControlSectMatPlaceholder();
      this.controlSectMatDesc_RoofBracing = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
      this.label_hl = new System.Windows.Forms.Label();
      this.label_hp = new System.Windows.Forms.Label();
      this.groupBox_Definition.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Definition)).BeginInit();
      this.groupBox_Dimmennsions.SuspendLayout();
      this.groupBox_WallBracing.SuspendLayout();
      this.groupBox_RoofBracing.SuspendLayout();
      this.SuspendLayout();
      // 
      // controlPresentation
      // 
      resources.ApplyResources(this.controlPresentation, "controlPresentation");
      // 
      // groupBox_Definition
      // 
      this.groupBox_Definition.Controls.Add(this.dataGridView_Definition);
      this.groupBox_Definition.Controls.Add(this.radioButton_JoinedPurlins);
      this.groupBox_Definition.Controls.Add(this.radioButton_NumberBracings);
      this.groupBox_Definition.Controls.Add(this.rexEditBox_NJP);
      this.groupBox_Definition.Controls.Add(this.rexEditBox_NBR);
      resources.ApplyResources(this.groupBox_Definition, "groupBox_Definition");
      this.groupBox_Definition.Name = "groupBox_Definition";
      this.groupBox_Definition.TabStop = false;
      // 
      // dataGridView_Definition
      // 
      this.dataGridView_Definition.AllowUserToAddRows = false;
      this.dataGridView_Definition.AllowUserToDeleteRows = false;
      this.dataGridView_Definition.AllowUserToResizeColumns = false;
      this.dataGridView_Definition.AllowUserToResizeRows = false;
      this.dataGridView_Definition.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dataGridView_Definition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView_Definition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSpan});
      this.dataGridView_Definition.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      resources.ApplyResources(this.dataGridView_Definition, "dataGridView_Definition");
      this.dataGridView_Definition.Name = "dataGridView_Definition";
      this.dataGridView_Definition.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Definition_CellValidated);
      this.dataGridView_Definition.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Definition_CellValidated);
      this.dataGridView_Definition.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Definition_CellEnter);
      // 
      // ColumnSpan
      // 
      resources.ApplyResources(this.ColumnSpan, "ColumnSpan");
      this.ColumnSpan.Name = "ColumnSpan";
      this.ColumnSpan.ReadOnly = true;
      this.ColumnSpan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // radioButton_JoinedPurlins
      // 
      resources.ApplyResources(this.radioButton_JoinedPurlins, "radioButton_JoinedPurlins");
      this.radioButton_JoinedPurlins.Name = "radioButton_JoinedPurlins";
      this.radioButton_JoinedPurlins.TabStop = true;
      this.radioButton_JoinedPurlins.UseVisualStyleBackColor = true;
      // 
      // radioButton_NumberBracings
      // 
      resources.ApplyResources(this.radioButton_NumberBracings, "radioButton_NumberBracings");
      this.radioButton_NumberBracings.Name = "radioButton_NumberBracings";
      this.radioButton_NumberBracings.TabStop = true;
      this.radioButton_NumberBracings.UseVisualStyleBackColor = true;
      // 
      // rexEditBox_NJP
      // 
      this.rexEditBox_NJP.BackColor = System.Drawing.SystemColors.Window;
      this.rexEditBox_NJP.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      this.rexEditBox_NJP.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      this.rexEditBox_NJP.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      this.rexEditBox_NJP.Complex = false;
      this.rexEditBox_NJP.ComplexSpaceSeparator = false;
      this.rexEditBox_NJP.ComplexUnitOnEnd = false;
      this.rexEditBox_NJP.CorrectValue = "";
      this.rexEditBox_NJP.DataType = REX.Controls.Common.EControlType.Integer;
      this.rexEditBox_NJP.Epsilon = 0D;
      this.rexEditBox_NJP.InvalidCharacters = "";
      resources.ApplyResources(this.rexEditBox_NJP, "rexEditBox_NJP");
      this.rexEditBox_NJP.MaxTokens = 0;
      this.rexEditBox_NJP.MinTokens = 0;
      this.rexEditBox_NJP.Name = "rexEditBox_NJP";
      this.rexEditBox_NJP.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
      this.rexEditBox_NJP.OriginalTextOnEnter = false;
      this.rexEditBox_NJP.RangeMax = 0D;
      this.rexEditBox_NJP.RangeMin = 0D;
      this.rexEditBox_NJP.RememberCorrect = true;
      this.rexEditBox_NJP.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
      this.rexEditBox_NJP.RoundingIncrement = 1E-08D;
      this.rexEditBox_NJP.Separator = ".";
      // 
      // rexEditBox_NBR
      // 
      this.rexEditBox_NBR.BackColor = System.Drawing.SystemColors.Window;
      this.rexEditBox_NBR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      this.rexEditBox_NBR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      this.rexEditBox_NBR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      this.rexEditBox_NBR.Complex = false;
      this.rexEditBox_NBR.ComplexSpaceSeparator = false;
      this.rexEditBox_NBR.ComplexUnitOnEnd = false;
      this.rexEditBox_NBR.CorrectValue = "";
      this.rexEditBox_NBR.DataType = REX.Controls.Common.EControlType.Integer;
      this.rexEditBox_NBR.Epsilon = 0D;
      this.rexEditBox_NBR.InvalidCharacters = "";
      resources.ApplyResources(this.rexEditBox_NBR, "rexEditBox_NBR");
      this.rexEditBox_NBR.MaxTokens = 0;
      this.rexEditBox_NBR.MinTokens = 0;
      this.rexEditBox_NBR.Name = "rexEditBox_NBR";
      this.rexEditBox_NBR.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
      this.rexEditBox_NBR.OriginalTextOnEnter = false;
      this.rexEditBox_NBR.RangeMax = 0D;
      this.rexEditBox_NBR.RangeMin = 0D;
      this.rexEditBox_NBR.RememberCorrect = true;
      this.rexEditBox_NBR.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
      this.rexEditBox_NBR.RoundingIncrement = 1E-08D;
      this.rexEditBox_NBR.Separator = ".";
      // 
      // groupBox_Dimmennsions
      // 
      this.groupBox_Dimmennsions.Controls.Add(this.label_HWR);
      this.groupBox_Dimmennsions.Controls.Add(this.label_HWL);
      this.groupBox_Dimmennsions.Controls.Add(this.rexEditBox_HWR);
      this.groupBox_Dimmennsions.Controls.Add(this.rexEditBox_HWL);
      resources.ApplyResources(this.groupBox_Dimmennsions, "groupBox_Dimmennsions");
      this.groupBox_Dimmennsions.Name = "groupBox_Dimmennsions";
      this.groupBox_Dimmennsions.TabStop = false;
      // 
      // label_HWR
      // 
      resources.ApplyResources(this.label_HWR, "label_HWR");
      this.label_HWR.IndexCoeff = 0.9D;
      this.label_HWR.LeftAlign = false;
      this.label_HWR.Name = "label_HWR";
      // 
      // label_HWL
      // 
      resources.ApplyResources(this.label_HWL, "label_HWL");
      this.label_HWL.IndexCoeff = 0.9D;
      this.label_HWL.LeftAlign = false;
      this.label_HWL.Name = "label_HWL";
      // 
      // rexEditBox_HWR
      // 
      this.rexEditBox_HWR.BackColor = System.Drawing.SystemColors.Window;
      this.rexEditBox_HWR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      this.rexEditBox_HWR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      this.rexEditBox_HWR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      this.rexEditBox_HWR.Complex = false;
      this.rexEditBox_HWR.ComplexSpaceSeparator = false;
      this.rexEditBox_HWR.ComplexUnitOnEnd = false;
      this.rexEditBox_HWR.CorrectValue = "";
      this.rexEditBox_HWR.DataType = REX.Controls.Common.EControlType.Double;
      this.rexEditBox_HWR.Epsilon = 0D;
      this.rexEditBox_HWR.InvalidCharacters = "";
      resources.ApplyResources(this.rexEditBox_HWR, "rexEditBox_HWR");
      this.rexEditBox_HWR.MaxTokens = 0;
      this.rexEditBox_HWR.MinTokens = 0;
      this.rexEditBox_HWR.Name = "rexEditBox_HWR";
      this.rexEditBox_HWR.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
      this.rexEditBox_HWR.OriginalTextOnEnter = false;
      this.rexEditBox_HWR.RangeMax = 0D;
      this.rexEditBox_HWR.RangeMin = 0D;
      this.rexEditBox_HWR.RememberCorrect = true;
      this.rexEditBox_HWR.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
      this.rexEditBox_HWR.RoundingIncrement = 1E-08D;
      this.rexEditBox_HWR.Separator = ".";
      this.rexEditBox_HWR.Enter += new System.EventHandler(this.rexEditBox_HWR_Enter);
      // 
      // rexEditBox_HWL
      // 
      this.rexEditBox_HWL.BackColor = System.Drawing.SystemColors.Window;
      this.rexEditBox_HWL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      this.rexEditBox_HWL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      this.rexEditBox_HWL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      this.rexEditBox_HWL.Complex = false;
      this.rexEditBox_HWL.ComplexSpaceSeparator = false;
      this.rexEditBox_HWL.ComplexUnitOnEnd = false;
      this.rexEditBox_HWL.CorrectValue = "";
      this.rexEditBox_HWL.DataType = REX.Controls.Common.EControlType.Double;
      this.rexEditBox_HWL.Epsilon = 0D;
      this.rexEditBox_HWL.InvalidCharacters = "";
      resources.ApplyResources(this.rexEditBox_HWL, "rexEditBox_HWL");
      this.rexEditBox_HWL.MaxTokens = 0;
      this.rexEditBox_HWL.MinTokens = 0;
      this.rexEditBox_HWL.Name = "rexEditBox_HWL";
      this.rexEditBox_HWL.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
      this.rexEditBox_HWL.OriginalTextOnEnter = false;
      this.rexEditBox_HWL.RangeMax = 0D;
      this.rexEditBox_HWL.RangeMin = 0D;
      this.rexEditBox_HWL.RememberCorrect = true;
      this.rexEditBox_HWL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
      this.rexEditBox_HWL.RoundingIncrement = 1E-08D;
      this.rexEditBox_HWL.Separator = ".";
      this.rexEditBox_HWL.Enter += new System.EventHandler(this.rexEditBox_HWL_Enter);
      // 
      // groupBox_WallBracing
      // 
      this.groupBox_WallBracing.Controls.Add(this.controlSectMat_WallBracingRight);
      this.groupBox_WallBracing.Controls.Add(this.controlSectMat_WallBracingLeft);
      this.groupBox_WallBracing.Controls.Add(this.controlSectMatDesc_WallBracing);
      this.groupBox_WallBracing.Controls.Add(this.label2);
      this.groupBox_WallBracing.Controls.Add(this.label1);
      resources.ApplyResources(this.groupBox_WallBracing, "groupBox_WallBracing");
      this.groupBox_WallBracing.Name = "groupBox_WallBracing";
      this.groupBox_WallBracing.TabStop = false;
      // 
      // controlSectMat_WallBracingRight
      // 
      resources.ApplyResources(this.controlSectMat_WallBracingRight, "controlSectMat_WallBracingRight");
      this.controlSectMat_WallBracingRight.Name = "controlSectMat_WallBracingRight";
      this.controlSectMat_WallBracingRight.Enter += new System.EventHandler(this.controlSectMat_WallBracingRight_Enter);
      // 
      // controlSectMat_WallBracingLeft
      // 
      resources.ApplyResources(this.controlSectMat_WallBracingLeft, "controlSectMat_WallBracingLeft");
      this.controlSectMat_WallBracingLeft.Name = "controlSectMat_WallBracingLeft";
      this.controlSectMat_WallBracingLeft.Enter += new System.EventHandler(this.controlSectMat_WallBracingLeft_Enter);
      // 
      // controlSectMatDesc_WallBracing
      // 
      resources.ApplyResources(this.controlSectMatDesc_WallBracing, "controlSectMatDesc_WallBracing");
      this.controlSectMatDesc_WallBracing.Name = "controlSectMatDesc_WallBracing";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // groupBox_RoofBracing
      // 
      this.groupBox_RoofBracing.Controls.Add(this.controlSectMat_RoofBracing);
      this.groupBox_RoofBracing.Controls.Add(this.controlSectMatDesc_RoofBracing);
      resources.ApplyResources(this.groupBox_RoofBracing, "groupBox_RoofBracing");
      this.groupBox_RoofBracing.Name = "groupBox_RoofBracing";
      this.groupBox_RoofBracing.TabStop = false;
      // 
      // controlSectMat_RoofBracing
      // 
      resources.ApplyResources(this.controlSectMat_RoofBracing, "controlSectMat_RoofBracing");
      this.controlSectMat_RoofBracing.Name = "controlSectMat_RoofBracing";
      // 
      // controlSectMatDesc_RoofBracing
      // 
      resources.ApplyResources(this.controlSectMatDesc_RoofBracing, "controlSectMatDesc_RoofBracing");
      this.controlSectMatDesc_RoofBracing.Name = "controlSectMatDesc_RoofBracing";
      // 
      // label_hl
      // 
      resources.ApplyResources(this.label_hl, "label_hl");
      this.label_hl.Name = "label_hl";
      // 
      // label_hp
      // 
      resources.ApplyResources(this.label_hp, "label_hp");
      this.label_hp.Name = "label_hp";
      // 
      // DialogBracings
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox_RoofBracing);
      this.Controls.Add(this.groupBox_WallBracing);
      this.Controls.Add(this.groupBox_Dimmennsions);
      this.Controls.Add(this.groupBox_Definition);
      this.Name = "DialogBracings";
      this.Controls.SetChildIndex(this.controlPresentation, 0);
      this.Controls.SetChildIndex(this.baySelectorControl, 0);
      this.Controls.SetChildIndex(this.groupBox_Definition, 0);
      this.Controls.SetChildIndex(this.groupBox_Dimmennsions, 0);
      this.Controls.SetChildIndex(this.groupBox_WallBracing, 0);
      this.Controls.SetChildIndex(this.groupBox_RoofBracing, 0);
      this.groupBox_Definition.ResumeLayout(false);
      this.groupBox_Definition.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Definition)).EndInit();
      this.groupBox_Dimmennsions.ResumeLayout(false);
      this.groupBox_Dimmennsions.PerformLayout();
      this.groupBox_WallBracing.ResumeLayout(false);
      this.groupBox_WallBracing.PerformLayout();
      this.groupBox_RoofBracing.ResumeLayout(false);
      this.ResumeLayout(false);

   }

}

/// <summary>
/// Combo-box column that keeps an ImageList for its cells and uses
/// DataGridViewImageComboBoxColumnCell as its template.
/// </summary>
internal class DataGridViewImageComboBoxColumn : DataGridViewComboBoxColumn
{
   private ImageList imageList;
   public ImageList Images
   {
      get
      {
         return imageList;
      }
   }

   /// <summary>
   /// The template is set before the list is stored; the list is exposed only through Images.
   /// </summary>
   public DataGridViewImageComboBoxColumn(ImageList imageList_)
   {
      this.CellTemplate = new DataGridViewImageComboBoxColumnCell();
      this.imageList = imageList_;
   }
}
