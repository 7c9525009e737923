/*
 * Builds the calculation note in Robot's print engine and sends it where the documentation
 * parameters say. CreateDocumentation is the entry point. It registers an RNoteVariables object
 * with the engine and starts a new report. It fills the report either with the user's templates or
 * with the simplified note, then previews, prints, exports or saves it, and unregisters the
 * variables last. The simplified note is RTF text built by Describe, Title, Row and Escape,
 * written to a temporary file and followed by a capture of view 1 and, when present, the design
 * note file.
 */
namespace REX.DalbeLia.Main.Robot
{
    using System.IO;
    using System.Text;

    using RobotOM;
    using REX.DalbeLia.Resources.Strings;

    /// <summary>
    /// Makes the calculation note in Robot as the Documentation page sets it: the simplified note or
    /// the user's report templates, sent to the chosen destination.
    /// </summary>
    class DocsGenerator
    {
        Extension extension;
        ExtensionRobot.ProgressAccess pa;
        RobotApplication robot;
        DataFrame3D data;

        public DocsGenerator(Extension extension, ExtensionRobot.ProgressAccess pa, RobotApplication robot, DataFrame3D data,
            IntermediateStructure intermediateStructure, Structure structure)
        {
            this.extension = extension;
            this.pa = pa;
            this.robot = robot;
            this.data = data;
        }

        public void CreateDocumentation()
        {
            // With the note switched off, nothing is registered with the print engine and the
            // progress step is not advanced.
            if (!data.IsNoteEnabled())
                return;

            pa.SetStep(ExtensionRobot.ProgressAccess.Step.Documentation);

            DocumentationParams doc = data.Documentation;
            RobotPrintEngine pe = robot.Project.PrintEngine;
            // The templates' LT_ variables are answered from the data while the note is made.
            RNoteVariables variables = new RNoteVariables(extension, data, robot);
            pe.RegisterVariableMngrExtension(variables);

            // Both scopes close only after the destination switch below, so the temporary
            // description file and the changed view settings last until the report has been sent.
            using (TempFilesManager tempFiles = new TempFilesManager())
            using (RViewVisScope viewScope = new RViewVisScope())
            {
                pe.NewReport();
                if (doc.Note == DocumentationParams.NoteType.user)
                {
                    // Templates go into the report in the order of doc.Components; an empty list
                    // gives an empty report.
                    foreach (string template in doc.Components)
                        pe.AddTemplateToReport(template);
                }
                else
                {
                    // The description is written to a file because the engine takes report parts
                    // as files; the file is registered with tempFiles so it belongs to the scope
                    // above.
                    string description = Path.GetTempFileName();
                    File.WriteAllText(description, Describe(variables));
                    tempFiles.Add(description);
                    pe.AddFileToReport(description);

                    // The view is captured with section shapes and supports shown; the user's view
                    // settings come back when the scope ends.
                    RobotView view = robot.Project.ViewMngr.GetView(1);
                    if (view != null)
                    {
                        // The view is passed by reference so the scope can work on that same view
                        // before the capture.
                        viewScope.Start(ref view);
                        view.MakeScreenCapture(Texts.DocView);
                        pe.AddScToReport(Texts.DocView);
                    }

                    // The design note made by Calculate.
                    string rdimNote = robot.Preferences.GetDirectory(IRobotDirectory.I_DT_PROJECT) + "rd_res.rtf";
                    if (File.Exists(rdimNote))
                        pe.AddFileToReport(rdimNote);
                }

                // A destination not listed here still builds the report but sends it nowhere.
                switch (doc.NoteDest)
                {
                    case DocumentationParams.NoteDestination.preview:
                        pe.PreviewReport();
                        break;
                    case DocumentationParams.NoteDestination.print:
                        pe.PrintReport();
                        break;
                    case DocumentationParams.NoteDestination.word:
                        pe.ExportReport(IRobotOutputFileFormat.I_OFF_MS_WORD);
                        break;
                    case DocumentationParams.NoteDestination.oo:
                        pe.ExportReport(IRobotOutputFileFormat.I_OFF_OPEN_OFFICE);
                        break;
                    case DocumentationParams.NoteDestination.html:
                        pe.ExportReport(IRobotOutputFileFormat.I_OFF_HTML);
                        break;
                    case DocumentationParams.NoteDestination.save:
                        pe.SaveReportToFile(doc.NotePath, IRobotOutputFileFormat.I_OFF_RTF);
                        break;
                }
            }

            pe.UnregisterVariableMngrExtension(variables);
        }

        /// <summary>
        /// The simplified note's description of the hall (RTF), its values taken through the report variables.
        /// </summary>
        string Describe(RNoteVariables variables)
        {
            // The opening brace here is closed by the '}' appended on return, so every Title and
            // Row must stay balanced inside it.
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi ");
            string marker = "";

            Title(rtf, Texts.DocProject);
            Title(rtf, Texts.DocGeneral);
            Row(rtf, variables, Texts.DocBayCount, "LT_BAYCOUNT");
            Row(rtf, variables, Texts.DocNumberOfFrames, "LT_NUMBEROFFRAMES");
            Row(rtf, variables, Texts.DocBayDepth, "LT_LENGTH");

            // marker is never read; these calls are made only for their effect on the variables
            // object. Each bay's rows are read between an LT_BAY_START and LT_BAY_END pair, one
            // pair for each entry of data.Bays, all inside one block.
            variables.GetValue("LT_BLOCK_START", ref marker);
            for (int i = 0; i < data.Bays.Count; i++)
            {
                variables.GetValue("LT_BAY_START", ref marker);
                Title(rtf, Texts.DocBays + " " + (i + 1));
                Row(rtf, variables, Texts.DocBayBreadth, "LT_FRAMEWIDTH");
                Row(rtf, variables, Texts.DocLeftColHeight, "LT_LEFTCOLUMNHEIGHT");
                Row(rtf, variables, Texts.DocRightColHeight, "LT_RIGHTCOLUMNHEIGHT");
                Row(rtf, variables, Texts.DocRoofHeight, "LT_ROOFHEIGHT");
                variables.GetValue("LT_BAY_END", ref marker);
            }
            variables.GetValue("LT_BLOCK_END", ref marker);

            return rtf.Append('}').ToString();
        }

        static void Title(StringBuilder rtf, string title)
        {
            // For example, a title of "Project" becomes "{\b Project}\par ", a bold group ended by
            // a paragraph mark.
            rtf.Append(@"{\b ").Append(Escape(title)).Append(@"}\par ");
        }

        static void Row(StringBuilder rtf, RNoteVariables variables, string label, string variable)
        {
            string value = "", unit = "";
            variables.GetValue(variable, ref value);
            // LT_UNIT is asked for after each value rather than once, so each row gets the unit
            // given right after its own variable. A label "Bay count" with value "3" and an empty
            // unit gives "Bay count: 3 \par ".
            variables.GetValue("LT_UNIT", ref unit);
            rtf.Append(Escape(label)).Append(": ").Append(Escape(value)).Append(' ').Append(Escape(unit)).Append(@"\par ");
        }

        static string Escape(string text)
        {
            StringBuilder s = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    s.Append('\\').Append(c);
                else if (c > 127)
                    s.Append(@"\u").Append((int)c).Append('?');
                else
                    s.Append(c);
            }
            return s.ToString();
        }
    }
}
