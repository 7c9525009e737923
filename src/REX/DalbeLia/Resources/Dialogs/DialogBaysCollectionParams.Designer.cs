namespace REX.DalbeLia.Resources.Dialogs {
    internal partial class DialogBaysCollectionParams {

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox_Bays;
        private System.Windows.Forms.DataGridView dataGridView_Bays;
        private System.Windows.Forms.Button button_RemoveBay;
        private System.Windows.Forms.Button button_MvRightBay;
        private System.Windows.Forms.Button button_MvLeftBay;
        private System.Windows.Forms.Button button_CopyBay;
        private System.Windows.Forms.Button button_AddBay;
        private ControlPresentation controlPresentation;
        private System.Windows.Forms.GroupBox groupBox_Dimensions;
        private REX.Common.Engine.Controls.REXIndexLabel label_DB;
        private REX.Common.Engine.Controls.REXIndexLabel label_n;
        private REX.Common.Engine.Controls.REXIndexLabel label_D;
        private REX.Controls.Forms.REXEditBox rexEditBox_DB;
        private REX.Controls.Forms.REXEditBox rexEditBox_n;
        private REX.Controls.Forms.REXEditBox rexEditBox_D;
        private System.Windows.Forms.RadioButton radioButton_definedSpan;
        private System.Windows.Forms.RadioButton radioButton_equalSpan;
        private System.Windows.Forms.DataGridView dataGridView_Spans;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_SpanNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Description;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Reversed;

        protected override void Dispose(bool disposing) {
            // Mono's grids raise SelectionChanged while they are disposed; the page is not refilled then.
            ValidationSuspended = true;
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogBaysCollectionParams));
            groupBox_Bays = new System.Windows.Forms.GroupBox();
            button_RemoveBay = new System.Windows.Forms.Button();
            button_MvRightBay = new System.Windows.Forms.Button();
            button_MvLeftBay = new System.Windows.Forms.Button();
            button_CopyBay = new System.Windows.Forms.Button();
            button_AddBay = new System.Windows.Forms.Button();
            dataGridView_Bays = new System.Windows.Forms.DataGridView();
            Column_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column_Reversed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            controlPresentation = new ControlPresentation();
            groupBox_Dimensions = new System.Windows.Forms.GroupBox();
            dataGridView_Spans = new System.Windows.Forms.DataGridView();
            Column_SpanNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            radioButton_definedSpan = new System.Windows.Forms.RadioButton();
            radioButton_equalSpan = new System.Windows.Forms.RadioButton();
            label_DB = new REX.Common.Engine.Controls.REXIndexLabel();
            label_n = new REX.Common.Engine.Controls.REXIndexLabel();
            label_D = new REX.Common.Engine.Controls.REXIndexLabel();
            rexEditBox_DB = new REX.Controls.Forms.REXEditBox();
            rexEditBox_n = new REX.Controls.Forms.REXEditBox();
            rexEditBox_D = new REX.Controls.Forms.REXEditBox();
            groupBox_Bays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_Bays).BeginInit();
            groupBox_Dimensions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_Spans).BeginInit();
            SuspendLayout();
            // 
            // groupBox_Bays
            // 
            groupBox_Bays.Controls.Add(button_RemoveBay);
            groupBox_Bays.Controls.Add(button_MvRightBay);
            groupBox_Bays.Controls.Add(button_MvLeftBay);
            groupBox_Bays.Controls.Add(button_CopyBay);
            groupBox_Bays.Controls.Add(button_AddBay);
            groupBox_Bays.Controls.Add(dataGridView_Bays);
            resources.ApplyResources(groupBox_Bays, "groupBox_Bays");
            groupBox_Bays.Name = "groupBox_Bays";
            groupBox_Bays.TabStop = false;
            // 
            // button_RemoveBay
            // 
            resources.ApplyResources(button_RemoveBay, "button_RemoveBay");
            button_RemoveBay.Name = "button_RemoveBay";
            button_RemoveBay.UseVisualStyleBackColor = true;
            button_RemoveBay.Click += button_RemoveBay_Click;
            // 
            // button_MvRightBay
            // 
            resources.ApplyResources(button_MvRightBay, "button_MvRightBay");
            button_MvRightBay.Name = "button_MvRightBay";
            button_MvRightBay.UseVisualStyleBackColor = true;
            button_MvRightBay.Click += button_MvRightBay_Click;
            // 
            // button_MvLeftBay
            // 
            resources.ApplyResources(button_MvLeftBay, "button_MvLeftBay");
            button_MvLeftBay.Name = "button_MvLeftBay";
            button_MvLeftBay.UseVisualStyleBackColor = true;
            button_MvLeftBay.Click += button_MvLeftBay_Click;
            // 
            // button_CopyBay
            // 
            resources.ApplyResources(button_CopyBay, "button_CopyBay");
            button_CopyBay.Name = "button_CopyBay";
            button_CopyBay.UseVisualStyleBackColor = true;
            button_CopyBay.Click += button_CopyBay_Click;
            // 
            // button_AddBay
            // 
            resources.ApplyResources(button_AddBay, "button_AddBay");
            button_AddBay.Name = "button_AddBay";
            button_AddBay.UseVisualStyleBackColor = true;
            button_AddBay.Click += button_AddBay_Click;
            // 
            // dataGridView_Bays
            // 
            dataGridView_Bays.AllowUserToAddRows = false;
            dataGridView_Bays.AllowUserToDeleteRows = false;
            dataGridView_Bays.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView_Bays.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_Bays.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column_Number, Column_Name, Column_Description, Column_Reversed });
            dataGridView_Bays.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(dataGridView_Bays, "dataGridView_Bays");
            dataGridView_Bays.MultiSelect = false;
            dataGridView_Bays.Name = "dataGridView_Bays";
            dataGridView_Bays.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridView_Bays.CellValueChanged += dataGridView_Bays_CellValidated;
            dataGridView_Bays.SelectionChanged += dataGridView_Bays_SelectionChanged;
            // 
            // Column_Number
            // 
            Column_Number.FillWeight = 50F;
            resources.ApplyResources(Column_Number, "Column_Number");
            Column_Number.Name = "Column_Number";
            Column_Number.ReadOnly = true;
            Column_Number.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Name
            // 
            Column_Name.FillWeight = 80F;
            resources.ApplyResources(Column_Name, "Column_Name");
            Column_Name.Name = "Column_Name";
            Column_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Description
            // 
            Column_Description.FillWeight = 120F;
            resources.ApplyResources(Column_Description, "Column_Description");
            Column_Description.Name = "Column_Description";
            Column_Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Reversed
            // 
            Column_Reversed.FillWeight = 80F;
            resources.ApplyResources(Column_Reversed, "Column_Reversed");
            Column_Reversed.Name = "Column_Reversed";
            Column_Reversed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // controlPresentation
            // 
            resources.ApplyResources(controlPresentation, "controlPresentation");
            controlPresentation.Image = null;
            controlPresentation.Name = "controlPresentation";
            // 
            // groupBox_Dimensions
            // 
            groupBox_Dimensions.Controls.Add(dataGridView_Spans);
            groupBox_Dimensions.Controls.Add(radioButton_definedSpan);
            groupBox_Dimensions.Controls.Add(radioButton_equalSpan);
            groupBox_Dimensions.Controls.Add(label_DB);
            groupBox_Dimensions.Controls.Add(label_n);
            groupBox_Dimensions.Controls.Add(label_D);
            groupBox_Dimensions.Controls.Add(rexEditBox_DB);
            groupBox_Dimensions.Controls.Add(rexEditBox_n);
            groupBox_Dimensions.Controls.Add(rexEditBox_D);
            resources.ApplyResources(groupBox_Dimensions, "groupBox_Dimensions");
            groupBox_Dimensions.Name = "groupBox_Dimensions";
            groupBox_Dimensions.TabStop = false;
            // 
            // dataGridView_Spans
            // 
            dataGridView_Spans.AllowUserToAddRows = false;
            dataGridView_Spans.AllowUserToDeleteRows = false;
            dataGridView_Spans.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_Spans.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column_SpanNumber });
            dataGridView_Spans.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(dataGridView_Spans, "dataGridView_Spans");
            dataGridView_Spans.Name = "dataGridView_Spans";
            dataGridView_Spans.CellValueChanged += dataGridView_Spans_CellValidated;
            // 
            // Column_SpanNumber
            // 
            Column_SpanNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column_SpanNumber.FillWeight = 80F;
            resources.ApplyResources(Column_SpanNumber, "Column_SpanNumber");
            Column_SpanNumber.Name = "Column_SpanNumber";
            Column_SpanNumber.ReadOnly = true;
            // 
            // radioButton_definedSpan
            // 
            resources.ApplyResources(radioButton_definedSpan, "radioButton_definedSpan");
            radioButton_definedSpan.Name = "radioButton_definedSpan";
            radioButton_definedSpan.TabStop = true;
            radioButton_definedSpan.UseVisualStyleBackColor = true;
            // 
            // radioButton_equalSpan
            // 
            resources.ApplyResources(radioButton_equalSpan, "radioButton_equalSpan");
            radioButton_equalSpan.Name = "radioButton_equalSpan";
            radioButton_equalSpan.TabStop = true;
            radioButton_equalSpan.UseVisualStyleBackColor = true;
            // 
            // label_DB
            // 
            resources.ApplyResources(label_DB, "label_DB");
            label_DB.IndexCoeff = 0.9D;
            label_DB.LeftAlign = true;
            label_DB.Name = "label_DB";
            // 
            // label_n
            // 
            resources.ApplyResources(label_n, "label_n");
            label_n.IndexCoeff = 0.9D;
            label_n.LeftAlign = true;
            label_n.Name = "label_n";
            // 
            // label_D
            // 
            resources.ApplyResources(label_D, "label_D");
            label_D.IndexCoeff = 0.9D;
            label_D.LeftAlign = true;
            label_D.Name = "label_D";
            // 
            // rexEditBox_DB
            // 
            rexEditBox_DB.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_DB.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_DB.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_DB.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_DB.Complex = false;
            rexEditBox_DB.ComplexSpaceSeparator = false;
            rexEditBox_DB.ComplexUnitOnEnd = false;
            rexEditBox_DB.CorrectValue = "";
            rexEditBox_DB.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_DB.Epsilon = 0D;
            rexEditBox_DB.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_DB, "rexEditBox_DB");
            rexEditBox_DB.MaxTokens = 0;
            rexEditBox_DB.MinTokens = 0;
            rexEditBox_DB.Name = "rexEditBox_DB";
            rexEditBox_DB.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_DB.OriginalTextOnEnter = false;
            rexEditBox_DB.RangeMax = 0D;
            rexEditBox_DB.RangeMin = 0D;
            rexEditBox_DB.RememberCorrect = true;
            rexEditBox_DB.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_DB.RoundingIncrement = 1E-08D;
            rexEditBox_DB.Separator = ".";
            rexEditBox_DB.Validated += rexEditBox_FrameSpacing_Validated;
            // 
            // rexEditBox_n
            // 
            rexEditBox_n.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_n.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_n.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_n.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_n.Complex = false;
            rexEditBox_n.ComplexSpaceSeparator = false;
            rexEditBox_n.ComplexUnitOnEnd = false;
            rexEditBox_n.CorrectValue = "";
            rexEditBox_n.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_n.Epsilon = 0D;
            rexEditBox_n.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_n, "rexEditBox_n");
            rexEditBox_n.MaxTokens = 0;
            rexEditBox_n.MinTokens = 0;
            rexEditBox_n.Name = "rexEditBox_n";
            rexEditBox_n.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_n.OriginalTextOnEnter = false;
            rexEditBox_n.RangeMax = 0D;
            rexEditBox_n.RangeMin = 0D;
            rexEditBox_n.RememberCorrect = true;
            rexEditBox_n.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_n.RoundingIncrement = 1E-08D;
            rexEditBox_n.Separator = ".";
            rexEditBox_n.Validated += rexEditBox_FrameNumber_Validated;
            // 
            // rexEditBox_D
            // 
            rexEditBox_D.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_D.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_D.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_D.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_D.Complex = false;
            rexEditBox_D.ComplexSpaceSeparator = false;
            rexEditBox_D.ComplexUnitOnEnd = false;
            rexEditBox_D.CorrectValue = "";
            rexEditBox_D.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_D.Epsilon = 0D;
            rexEditBox_D.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_D, "rexEditBox_D");
            rexEditBox_D.MaxTokens = 0;
            rexEditBox_D.MinTokens = 0;
            rexEditBox_D.Name = "rexEditBox_D";
            rexEditBox_D.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_D.OriginalTextOnEnter = false;
            rexEditBox_D.RangeMax = 0D;
            rexEditBox_D.RangeMin = 0D;
            rexEditBox_D.RememberCorrect = true;
            rexEditBox_D.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_D.RoundingIncrement = 1E-08D;
            rexEditBox_D.Separator = ".";
            rexEditBox_D.Validated += rexEditBox_ConstructionDepth_Validated;
            // 
            // DialogBaysCollectionParams
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox_Dimensions);
            Controls.Add(controlPresentation);
            Controls.Add(groupBox_Bays);
            Name = "DialogBaysCollectionParams";
            groupBox_Bays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView_Bays).EndInit();
            groupBox_Dimensions.ResumeLayout(false);
            groupBox_Dimensions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView_Spans).EndInit();
            ResumeLayout(false);

        }
    }
}
