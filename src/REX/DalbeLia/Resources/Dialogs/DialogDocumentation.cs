/*
 * A settings page for issuing the explanatory note. It chooses whether the note is produced, its
 * composition (simplified or user-selected report templates) and its output destination, including
 * a file path. OnCreateDialog fills the checked list with the project's report templates from the
 * Robot print engine and wires the change handlers. OnSettingDialog copies ThisData.Documentation
 * into the controls and then calls UpdateGray to set which controls are enabled. OnSetttingData
 * copies the control states back into ThisData.Documentation, matching templates by their display
 * text.
 */
using REX.Common;
using RobotOM;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
  /// <summary>
  /// Раб.диалог параметров выпуска пояснительной записки
  /// </summary>
  internal class DialogDocumentation : DialogBase
  {
    private IContainer components;
    private GroupBox groupBox_NoteComposition;
    private GroupBox groupBox_NoteDestination;
    private CheckBox checkBox_NoteComponentsSelection;
    private GroupBox groupBox_NoteComponents;
    private RadioButton radioButton_NoteUser;
    private RadioButton radioButton_NoteSimplified;
    private CheckBox checkBox_Note;
    private Button button_NDSave;
    private TextBox editBox_NDSave;
    private RadioButton radioButton_NDSave;
    private RadioButton radioButton_NDPrint;
    private RadioButton radioButton_NDHTML;
    private RadioButton radioButton_NDOO;
    private RadioButton radioButton_NDWord;
    private RadioButton radioButton_NDPreview;
    private CheckedListBox checkedListBox_NoteComponents;
    private OpenFileDialog openFileDialog;

    /// <summary>
    /// Раб.диалог параметров выпуска пояснительной записки
    /// </summary>
    public DialogDocumentation(REXExtension Ext, string title, string groupTitle) :
      base(Ext, title, groupTitle)
    {
      InitializeComponent();
    }


    /// <summary>
    /// Метод вызывается при создании диалога.
    /// </summary>
    protected override void OnCreateDialog()
    {
      base.OnCreateDialog();

      //Формируем список шаблонов отчетов
      IRobotReportTemplateMngr templates = ThisExtension.Robot.RobotApplication.Project.PrintEngine.ReportTemplates;
      // The manager is indexed from 1, and the loop runs from Count down to 1, so the list shows
      // templates in reverse index order. For example, with Count 3 the items are Get(3), Get(2),
      // Get(1). With Count 0 nothing is added.
      for (int i = templates.Count; i >= 1; i--)
      {
        // The item's ToString() text is the key used to match against Documentation.Components
        // when loading and when saving.
        checkedListBox_NoteComponents.Items.Add(templates.Get(i));
      }

      // Handlers are wired once, after the list is filled.
      ConnectControlValidatedHandlers();
    }


    /// <summary>
    /// Метод вызывается при отображении диалога.
    /// </summary>
    protected override void OnSettingDialog(SetDialogSuppress suppression)
    {
      base.OnSettingDialog(suppression);

      //Состав пояснительной записки, условия выпуска
      checkBox_Note.Checked              = ThisData.Documentation.NoteEnabled;
      // If Note holds neither value, neither radio button is checked.
      radioButton_NoteSimplified.Checked = ThisData.Documentation.Note == DocumentationParams.NoteType.simplified;
      radioButton_NoteUser.Checked       = ThisData.Documentation.Note == DocumentationParams.NoteType.user ;

      //Назначение выпускаемого документа
      radioButton_NDHTML.Checked    = ThisData.Documentation.NoteDest == DocumentationParams.NoteDestination.html;
      radioButton_NDOO.Checked      = ThisData.Documentation.NoteDest == DocumentationParams.NoteDestination.oo;
      radioButton_NDPreview.Checked = ThisData.Documentation.NoteDest == DocumentationParams.NoteDestination.preview;
      radioButton_NDPrint.Checked   = ThisData.Documentation.NoteDest == DocumentationParams.NoteDestination.print;
      radioButton_NDSave.Checked    = ThisData.Documentation.NoteDest == DocumentationParams.NoteDestination.save;
      radioButton_NDWord.Checked    = ThisData.Documentation.NoteDest == DocumentationParams.NoteDestination.word;

      for (int i = 0; i < checkedListBox_NoteComponents.Items.Count; i++)
      {
        // A template is checked when its name is in Components. Names in Components that match no
        // list item are ignored here.
        checkedListBox_NoteComponents.SetItemChecked(i, ThisData.Documentation.Components.Contains(checkedListBox_NoteComponents.Items[i].ToString()));
      }

      editBox_NDSave.Text = ThisData.Documentation.NotePath;

      // This runs last because it reads the Checked states set above.
      UpdateGray();
    }


    /// <summary>
    /// Метод вызывается при инициализации диалога. Устанавливает интерфейс проверки данных
    /// </summary>
    protected override void ConnectControlValidatedHandlers()
    {
      base.ConnectControlValidatedHandlers();

      //Состав пояснительной записки, условия выпуска
      checkBox_Note.CheckedChanged += DialogBase_NonGeomControlValidated;
      radioButton_NoteSimplified.CheckedChanged += DialogBase_NonGeomControlValidated;
      radioButton_NoteUser.CheckedChanged += DialogBase_NonGeomControlValidated;

      //Назначение выпускаемого документа
      radioButton_NDHTML.CheckedChanged += DialogBase_NonGeomControlValidated;
      radioButton_NDOO.CheckedChanged += DialogBase_NonGeomControlValidated;
      radioButton_NDPreview.CheckedChanged += DialogBase_NonGeomControlValidated;
      radioButton_NDPrint.CheckedChanged += DialogBase_NonGeomControlValidated;
      radioButton_NDSave.CheckedChanged += DialogBase_NonGeomControlValidated;
      radioButton_NDWord.CheckedChanged += DialogBase_NonGeomControlValidated;
    }


    /// <summary>
    /// Обновление Enabled
    /// </summary>
    private void UpdateGray()
    {
      // The whole note section can only be used when the project option bNewStructure is set.
      checkBox_Note.Enabled = ThisData.ProjectOptions.bNewStructure;

      // In this chained assignment, all four controls get the same value: usable and note checked.
      radioButton_NoteSimplified.Enabled = radioButton_NoteUser.Enabled = checkBox_NoteComponentsSelection.Enabled = groupBox_NoteDestination.Enabled = 
      checkBox_Note.Enabled && checkBox_Note.Checked;

      // For example, with the note checked and "user" selected, the template group is enabled.
      // Switching to "simplified" disables it.
      groupBox_NoteComponents.Enabled = checkBox_Note.Enabled && checkBox_Note.Checked && radioButton_NoteUser.Checked;

      // The path controls depend on checkBox_Note.Enabled and the save destination, not on
      // checkBox_Note.Checked.
      editBox_NDSave.Enabled = button_NDSave.Enabled = checkBox_Note.Enabled && radioButton_NDSave.Checked;
    }


    /// <summary>
    /// Метод вызывается при сохранении общих данных
    /// </summary>
    protected override void OnSetttingData()
    {
      base.OnSetttingData();

      //Состав пояснительной записки, условия выпуска
      ThisData.Documentation.NoteEnabled = checkBox_Note.Checked;
      // If neither radio button is checked, Note keeps its previous value. The same holds for
      // NoteDest below.
      if      (radioButton_NoteSimplified.Checked) ThisData.Documentation.Note = DocumentationParams.NoteType.simplified;
      else if (radioButton_NoteUser.Checked      ) ThisData.Documentation.Note = DocumentationParams.NoteType.user      ;

      //Назначение выпускаемого документа
      if      (radioButton_NDHTML.Checked   ) ThisData.Documentation.NoteDest = DocumentationParams.NoteDestination.html   ;
      else if (radioButton_NDOO.Checked     ) ThisData.Documentation.NoteDest = DocumentationParams.NoteDestination.oo     ;
      else if (radioButton_NDPreview.Checked) ThisData.Documentation.NoteDest = DocumentationParams.NoteDestination.preview;
      else if (radioButton_NDPrint.Checked  ) ThisData.Documentation.NoteDest = DocumentationParams.NoteDestination.print  ;
      else if (radioButton_NDSave.Checked   ) ThisData.Documentation.NoteDest = DocumentationParams.NoteDestination.save   ;
      else if (radioButton_NDWord.Checked   ) ThisData.Documentation.NoteDest = DocumentationParams.NoteDestination.word   ;

      // Components is synchronised one item at a time. Checked names that are absent are added,
      // and unchecked names that are present are removed. Entries that match no list item are left
      // in place.
      for (int i = 0; i < checkedListBox_NoteComponents.Items.Count; i++)
      {
        string templateName = checkedListBox_NoteComponents.Items[i].ToString();
        bool   templateState = checkedListBox_NoteComponents.GetItemChecked(i);

        if (ThisData.Documentation.Components.Contains(templateName))
        {
          if (!templateState)
          {
            ThisData.Documentation.Components.Remove(templateName);
          }
        }
        else
        {
          if (templateState)
          {
            ThisData.Documentation.Components.Add(templateName);
          }
        }
      }
      // The path is stored whatever destination is selected.
      ThisData.Documentation.NotePath = editBox_NDSave.Text;
    }


    private void button_NDSave_Click(object? sender, EventArgs e)
    {
      // CheckFileExists is false, so a new file name can be entered. Cancelling leaves the current
      // text unchanged.
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        editBox_NDSave.Text = openFileDialog.FileName;
      }
    }


    /// <summary>
    /// components is disposed only when disposing is true and it is not null.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// Creates the controls, nests them in the two group boxes and applies text and layout from the
    /// form's resources by name. It also hooks the browse button's Click. Layout is suspended
    /// during setup and resumed at the end. The file dialog's DefaultExt is "rtf".
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogDocumentation));
      groupBox_NoteComposition = new GroupBox();
      checkBox_NoteComponentsSelection = new CheckBox();
      groupBox_NoteComponents = new GroupBox();
      checkedListBox_NoteComponents = new CheckedListBox();
      radioButton_NoteUser = new RadioButton();
      radioButton_NoteSimplified = new RadioButton();
      checkBox_Note = new CheckBox();
      groupBox_NoteDestination = new GroupBox();
      button_NDSave = new Button();
      editBox_NDSave = new TextBox();
      radioButton_NDSave = new RadioButton();
      radioButton_NDPrint = new RadioButton();
      radioButton_NDHTML = new RadioButton();
      radioButton_NDOO = new RadioButton();
      radioButton_NDWord = new RadioButton();
      radioButton_NDPreview = new RadioButton();
      openFileDialog = new OpenFileDialog();
      groupBox_NoteComposition.SuspendLayout();
      groupBox_NoteComponents.SuspendLayout();
      groupBox_NoteDestination.SuspendLayout();
      SuspendLayout();
      // 
      // groupBox_NoteComposition
      // 
      groupBox_NoteComposition.Controls.Add(checkBox_NoteComponentsSelection);
      groupBox_NoteComposition.Controls.Add(groupBox_NoteComponents);
      groupBox_NoteComposition.Controls.Add(radioButton_NoteUser);
      groupBox_NoteComposition.Controls.Add(radioButton_NoteSimplified);
      groupBox_NoteComposition.Controls.Add(checkBox_Note);
      resources.ApplyResources(groupBox_NoteComposition, "groupBox_NoteComposition");
      groupBox_NoteComposition.Name = "groupBox_NoteComposition";
      groupBox_NoteComposition.TabStop = false;
      // 
      // checkBox_NoteComponentsSelection
      // 
      resources.ApplyResources(checkBox_NoteComponentsSelection, "checkBox_NoteComponentsSelection");
      checkBox_NoteComponentsSelection.Name = "checkBox_NoteComponentsSelection";
      checkBox_NoteComponentsSelection.UseVisualStyleBackColor = true;
      // 
      // groupBox_NoteComponents
      // 
      groupBox_NoteComponents.Controls.Add(checkedListBox_NoteComponents);
      resources.ApplyResources(groupBox_NoteComponents, "groupBox_NoteComponents");
      groupBox_NoteComponents.Name = "groupBox_NoteComponents";
      groupBox_NoteComponents.TabStop = false;
      // 
      // checkedListBox_NoteComponents
      // 
      checkedListBox_NoteComponents.CheckOnClick = true;
      checkedListBox_NoteComponents.FormattingEnabled = true;
      resources.ApplyResources(checkedListBox_NoteComponents, "checkedListBox_NoteComponents");
      checkedListBox_NoteComponents.Name = "checkedListBox_NoteComponents";
      // 
      // radioButton_NoteUser
      // 
      resources.ApplyResources(radioButton_NoteUser, "radioButton_NoteUser");
      radioButton_NoteUser.Name = "radioButton_NoteUser";
      radioButton_NoteUser.TabStop = true;
      radioButton_NoteUser.UseVisualStyleBackColor = true;
      // 
      // radioButton_NoteSimplified
      // 
      resources.ApplyResources(radioButton_NoteSimplified, "radioButton_NoteSimplified");
      radioButton_NoteSimplified.Name = "radioButton_NoteSimplified";
      radioButton_NoteSimplified.TabStop = true;
      radioButton_NoteSimplified.UseVisualStyleBackColor = true;
      // 
      // checkBox_Note
      // 
      resources.ApplyResources(checkBox_Note, "checkBox_Note");
      checkBox_Note.Name = "checkBox_Note";
      checkBox_Note.UseVisualStyleBackColor = true;
      // 
      // groupBox_NoteDestination
      // 
      groupBox_NoteDestination.Controls.Add(button_NDSave);
      groupBox_NoteDestination.Controls.Add(editBox_NDSave);
      groupBox_NoteDestination.Controls.Add(radioButton_NDSave);
      groupBox_NoteDestination.Controls.Add(radioButton_NDPrint);
      groupBox_NoteDestination.Controls.Add(radioButton_NDHTML);
      groupBox_NoteDestination.Controls.Add(radioButton_NDOO);
      groupBox_NoteDestination.Controls.Add(radioButton_NDWord);
      groupBox_NoteDestination.Controls.Add(radioButton_NDPreview);
      resources.ApplyResources(groupBox_NoteDestination, "groupBox_NoteDestination");
      groupBox_NoteDestination.Name = "groupBox_NoteDestination";
      groupBox_NoteDestination.TabStop = false;
      // 
      // button_NDSave
      // 
      resources.ApplyResources(button_NDSave, "button_NDSave");
      button_NDSave.Name = "button_NDSave";
      button_NDSave.UseVisualStyleBackColor = true;
      button_NDSave.Click += button_NDSave_Click;
      // 
      // editBox_NDSave
      // 
      editBox_NDSave.AutoCompleteMode = AutoCompleteMode.Suggest;
      editBox_NDSave.AutoCompleteSource = AutoCompleteSource.FileSystem;
      editBox_NDSave.BackColor = SystemColors.Window;
      resources.ApplyResources(editBox_NDSave, "editBox_NDSave");
      editBox_NDSave.Name = "editBox_NDSave";
      // 
      // radioButton_NDSave
      // 
      resources.ApplyResources(radioButton_NDSave, "radioButton_NDSave");
      radioButton_NDSave.Name = "radioButton_NDSave";
      radioButton_NDSave.TabStop = true;
      radioButton_NDSave.UseVisualStyleBackColor = true;
      // 
      // radioButton_NDPrint
      // 
      resources.ApplyResources(radioButton_NDPrint, "radioButton_NDPrint");
      radioButton_NDPrint.Name = "radioButton_NDPrint";
      radioButton_NDPrint.TabStop = true;
      radioButton_NDPrint.UseVisualStyleBackColor = true;
      // 
      // radioButton_NDHTML
      // 
      resources.ApplyResources(radioButton_NDHTML, "radioButton_NDHTML");
      radioButton_NDHTML.Name = "radioButton_NDHTML";
      radioButton_NDHTML.TabStop = true;
      radioButton_NDHTML.UseVisualStyleBackColor = true;
      // 
      // radioButton_NDOO
      // 
      resources.ApplyResources(radioButton_NDOO, "radioButton_NDOO");
      radioButton_NDOO.Name = "radioButton_NDOO";
      radioButton_NDOO.TabStop = true;
      radioButton_NDOO.UseVisualStyleBackColor = true;
      // 
      // radioButton_NDWord
      // 
      resources.ApplyResources(radioButton_NDWord, "radioButton_NDWord");
      radioButton_NDWord.Name = "radioButton_NDWord";
      radioButton_NDWord.TabStop = true;
      radioButton_NDWord.UseVisualStyleBackColor = true;
      // 
      // radioButton_NDPreview
      // 
      resources.ApplyResources(radioButton_NDPreview, "radioButton_NDPreview");
      radioButton_NDPreview.Name = "radioButton_NDPreview";
      radioButton_NDPreview.TabStop = true;
      radioButton_NDPreview.UseVisualStyleBackColor = true;
      // 
      // openFileDialog
      // 
      openFileDialog.CheckFileExists = false;
      openFileDialog.DefaultExt = "rtf";
      resources.ApplyResources(openFileDialog, "openFileDialog");
      // 
      // DialogDocumentation
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(groupBox_NoteDestination);
      Controls.Add(groupBox_NoteComposition);
      Name = "DialogDocumentation";
      groupBox_NoteComposition.ResumeLayout(false);
      groupBox_NoteComposition.PerformLayout();
      groupBox_NoteComponents.ResumeLayout(false);
      groupBox_NoteDestination.ResumeLayout(false);
      groupBox_NoteDestination.PerformLayout();
      ResumeLayout(false);
    }
  }
}
