/*
 * Edits one bay's outer frame. OnCreateDialog binds the seven edit boxes to DFM entries keyed by
 * the frame's property names and sets their minimums. OnSettingDialog fills the type combo from
 * the list matching whether the bay has a truss, pushes model values into DFM and the section and
 * support controls, then sets the grey state and layout image. OnSetttingData reads the same keys
 * and controls back into the model. A change of type selection is routed to the base geometry
 * handler.
 */
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Common.Engine.Controls;
using REX.Controls.Forms;
using REX.DalbeLia.Main;
using REX.DalbeLia.Resources.Other;
using OuterFrameType = REX.DalbeLia.Main.OuterFrames.OuterFrameType;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Class DialogOuterFrame wrap dialog, that set outer frame object parameters
    /// </summary>
    internal partial class DialogOuterFrame : DialogForBayBase {

		#region Initialization

		/// <summary>
		/// Constructor of DialogOuterFrame class
		/// </summary>
		/// <param name="Ext">Instance of REXExtension</param>
		/// <param name="title">Dialog title</param>
		/// <param name="groupTitle">Dialog group title</param>
		public DialogOuterFrame(REXExtension Ext, string title, string groupTitle)
			: base(Ext, title, groupTitle) {
			InitializeComponent();
		}

		#endregion


		#region Data transfer

		/// <summary>
		/// Method for transfer data from dialog to VALLEZA data model
		/// </summary>
		protected override void OnSetttingData() {
			base.OnSetttingData();

			// Outer frame panel
			ThisBay.OuterFrame.FrameType = (OuterFrameType)((ImageComboItem)comboBoxImage_Type.SelectedItem).Tag;
			// Each value is read under the same nameof key used by AddUnitObject and SetDataBase,
			// so the key string stays in step with the property name across all three methods.
			ThisBay.OuterFrame.HOF = ThisExtension.DFM.GetDataBase(nameof(ThisBay.OuterFrame.HOF));
			ThisBay.OuterFrame.HOB = ThisExtension.DFM.GetDataBase(nameof(ThisBay.OuterFrame.HOB));
			ThisBay.OuterFrame.HOT = ThisExtension.DFM.GetDataBase(nameof(ThisBay.OuterFrame.HOT));
			ThisBay.OuterFrame.BOCL = ThisExtension.DFM.GetDataBase(nameof(ThisBay.OuterFrame.BOCL));
			ThisBay.OuterFrame.BOCR = ThisExtension.DFM.GetDataBase(nameof(ThisBay.OuterFrame.BOCR));
			// The counts come back as double and are truncated by the cast, so 3.7 would become 3.
			ThisBay.OuterFrame.NOCL = (int)ThisExtension.DFM.GetDataBase(nameof(ThisBay.OuterFrame.NOCL));
			ThisBay.OuterFrame.NOCR = (int)ThisExtension.DFM.GetDataBase(nameof(ThisBay.OuterFrame.NOCR));
			// Section, material and support data bypass DFM and are copied straight from the
			// placeholder controls.
			ThisBay.OuterFrame.BeamSectionSectMat.Value = controlSectMat_Beams.SectMaterData;
			ThisBay.OuterFrame.BracingSectionSectMat.Value = controlSectMat_Bracing.SectMaterData;
			ThisBay.OuterFrame.ColumnSectionSectMat.Value = controlSectMat_Columns.SectMaterData;
			ThisBay.OuterFrame.PaSupp.Value = controlSupportType_Pa.SupportType;
		}

		/// <summary>
		/// Initial method of setting dialog
		/// </summary>
		/// <param name="suppression">Suppression of initial setting data</param>
		protected override void OnSettingDialog(SetDialogSuppress suppression) {
			base.OnSettingDialog(suppression);

			// Init combobox
			comboBoxImage_Type.Items.Clear();
			// Bays whose truss type is none get the non-truss list, all others the truss list.
			// Items.Clear resets the selection, so if the model's current type is absent from the
			// chosen list, nothing stays selected.
			foreach (OuterFrameType ct in ThisBay.Truss.Truss == TrussParams.TrussType.none ? OuterFrames.TypesForNonTruss : OuterFrames.TypesForTruss) {
				// The type itself is kept in Tag so OnSetttingData can cast SelectedItem back to
				// an OuterFrameType.
				var item = new ImageComboItem((int)ct) {
					Tag = ct
				};
				comboBoxImage_Type.Items.Add(item);
				// Items.Count - 1 is the index of the item just added, so the selection lands on
				// the entry equal to the model's type.
				if (ct == ThisBay.OuterFrame.FrameType)
					comboBoxImage_Type.SelectedIndex = comboBoxImage_Type.Items.Count - 1;
			}

			// Set data to dialog
			ThisExtension.DFM.SetDataBase(nameof(ThisBay.OuterFrame.HOF), ThisBay.OuterFrame.HOF);
			// Model values are written into DFM under the keys OnSetttingData later reads.
			ThisExtension.DFM.SetDataBase(nameof(ThisBay.OuterFrame.HOB), ThisBay.OuterFrame.HOB);
			ThisExtension.DFM.SetDataBase(nameof(ThisBay.OuterFrame.HOT), ThisBay.OuterFrame.HOT);
			ThisExtension.DFM.SetDataBase(nameof(ThisBay.OuterFrame.BOCL), ThisBay.OuterFrame.BOCL);
			ThisExtension.DFM.SetDataBase(nameof(ThisBay.OuterFrame.BOCR), ThisBay.OuterFrame.BOCR);
			ThisExtension.DFM.SetDataBase(nameof(ThisBay.OuterFrame.NOCL), ThisBay.OuterFrame.NOCL);
			ThisExtension.DFM.SetDataBase(nameof(ThisBay.OuterFrame.NOCR), ThisBay.OuterFrame.NOCR);
			controlSectMat_Beams.SectMaterData = ThisBay.OuterFrame.BeamSectionSectMat.Value;
			controlSectMat_Bracing.SectMaterData = ThisBay.OuterFrame.BracingSectionSectMat.Value;
			controlSectMat_Columns.SectMaterData = ThisBay.OuterFrame.ColumnSectionSectMat.Value;
			controlSupportType_Pa.SupportType = ThisBay.OuterFrame.PaSupp.Value;

			// Updating
			var imgs = new[] { Images.LayoutOuterFrame_0, Images.LayoutOuterFrame_t0, Images.LayoutOuterFrame_1, Images.LayoutOuterFrame_2, Images.LayoutOuterFrame_3, Images.LayoutOuterFrame_t };
			// UpdageGray runs after the data is set because it reads FrameType from the model. The
			// image is indexed by the enum's integer value, so the array order must follow the
			// enum and covers six values.
			UpdageGray();
			PresentationControl.Image = imgs[(int)ThisBay.OuterFrame.FrameType];
		}

		/// <summary>
		/// Updating of Grayed flags
		/// </summary>
		private void UpdageGray() {

			// Controls are enabled first and the per-type rules applied next. A referencing bay is
			// then disabled again at the end, so it stays fully greyed whatever the type.
			if (!ThisBay.IsReferencing)
				EnableDialog();

			// For these three types the dimension, beam and bracing groups are off. Columns and
			// supports are on only for type3Truss.
			if (ThisBay.OuterFrame.FrameType == OuterFrameType.none || ThisBay.OuterFrame.FrameType == OuterFrameType.noneTruss || ThisBay.OuterFrame.FrameType == OuterFrameType.type3Truss) {
				groupBox_Dimmensions.Enabled = groupBox_Beams.Enabled = groupBox_Bracing.Enabled = false;
				groupBox_Columns.Enabled = groupBox_Supports.Enabled = ThisBay.OuterFrame.FrameType == OuterFrameType.type3Truss;
			}
			else {
				groupBox_Dimmensions.Enabled = true;
				// For type1, beams and the five height and width boxes are on while bracing and
				// both count boxes are off. For type2, bracing is also on. For type3, only the
				// count boxes are on.
				groupBox_Beams.Enabled = ThisBay.OuterFrame.FrameType == OuterFrameType.type1 || ThisBay.OuterFrame.FrameType == OuterFrameType.type2;
				groupBox_Bracing.Enabled = ThisBay.OuterFrame.FrameType == OuterFrameType.type2;
				groupBox_Columns.Enabled = true;
				groupBox_Supports.Enabled = true;
				rexEditBox_HOB.Enabled = rexEditBox_HOF.Enabled = rexEditBox_HOT.Enabled = rexEditBox_BOCL.Enabled = rexEditBox_BOCR.Enabled = ThisBay.OuterFrame.FrameType == OuterFrameType.type1 || ThisBay.OuterFrame.FrameType == OuterFrameType.type2;
				rexEditBox_NOCL.Enabled = ThisBay.OuterFrame.FrameType == OuterFrameType.type3 || ThisBay.OuterFrame.FrameType == OuterFrameType.type3Truss;
				// NOCR is also kept off when the roof is a single roof.
				rexEditBox_NOCR.Enabled = (ThisBay.OuterFrame.FrameType == OuterFrameType.type3 || ThisBay.OuterFrame.FrameType == OuterFrameType.type3Truss) && ThisBay.Geometry2D.Roof != RoofType.singleRoof;
			}

			if (ThisBay.IsReferencing)
				DisableDialog();
		}

		/// <summary>
		/// Connect event validating for every controls, that need to refreshing dialog
		/// </summary>
		protected override void ConnectControlValidatedHandlers() {
			base.ConnectControlValidatedHandlers();
			// Picking another frame type runs the same handler as the geometry controls, so the
			// dialog refreshes on every selection change.
			comboBoxImage_Type.SelectedIndexChanged += DialogBase_GeomControlValidated;
		}

		/// <summary>
		/// Add units to RexEditBox's and set their parameters
		/// </summary>
		protected override void OnCreateDialog() {
			base.OnCreateDialog();

			// Units
			ThisExtension.DFM.AddUnitObject(rexEditBox_HOF, nameof(ThisBay.OuterFrame.HOF), EUnitType.Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_HOB, nameof(ThisBay.OuterFrame.HOB), EUnitType.Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_HOT, nameof(ThisBay.OuterFrame.HOT), EUnitType.Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_BOCL, nameof(ThisBay.OuterFrame.BOCL), EUnitType.Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_BOCR, nameof(ThisBay.OuterFrame.BOCR), EUnitType.Length, 1);
			// The two counts are registered as Number units, unlike the five Length boxes.
			ThisExtension.DFM.AddUnitObject(rexEditBox_NOCL, nameof(ThisBay.OuterFrame.NOCL), EUnitType.Number, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_NOCR, nameof(ThisBay.OuterFrame.NOCR), EUnitType.Number, 1);

			// Set min values
			ThisExtension.DFM.SetBaseMinValue(nameof(ThisBay.OuterFrame.HOF), true, 0.01);
			// Lengths have a base minimum of 0.01 and the counts a minimum of 0.
			ThisExtension.DFM.SetBaseMinValue(nameof(ThisBay.OuterFrame.HOB), true, 0.01);
			ThisExtension.DFM.SetBaseMinValue(nameof(ThisBay.OuterFrame.HOT), true, 0.01);
			ThisExtension.DFM.SetBaseMinValue(nameof(ThisBay.OuterFrame.BOCL), true, 0.01);
			ThisExtension.DFM.SetBaseMinValue(nameof(ThisBay.OuterFrame.BOCR), true, 0.01);
			ThisExtension.DFM.SetBaseMinValue(nameof(ThisBay.OuterFrame.NOCL), true, 0);
			ThisExtension.DFM.SetBaseMinValue(nameof(ThisBay.OuterFrame.NOCR), true, 0);

			// Image Combobox
			comboBoxImage_Type.ImageList = OuterFrames.Images;
			// Each row's height comes from the image list, so this must follow the ImageList
			// assignment.
			comboBoxImage_Type.ItemHeight = comboBoxImage_Type.ImageList.ImageSize.Height;
			comboBoxImage_Type.AdjustToCurrentResolution();
			
		}

		#endregion
	}
}
