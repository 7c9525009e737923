namespace REX.DalbeLia.Main.Robot
{
    using System.Globalization;

    using RobotOM;
    using REX.DalbeLia.Resources.Strings;

    /// <summary>
    /// Robot Extension implementation: panels, brackets, offsets and claddings of the generated model.
    /// </summary>
    internal partial class ExtensionRobot
    {
        protected bool createSlabs(ref ProgressAccess pa, ref RobotStructure str, ref Structure structure, ref RobotStructureApplyInfo ai)
        {
            bool ok = true;

            pa.SetStep(ProgressAccess.Step.GeomSlabs);

            RobotPointsArray points = new RobotPointsArrayClass();

            for (int i = 0; i < structure.Slabs.Count; i++)
            {
                Slab slab = structure.Slabs[i];
                points.SetSize(slab.Nodes.Count);

                for (int j = 0; j < slab.Nodes.Count; j++)
                    points.Set(j + 1, structure.Nodes[slab.Nodes[j]].Point.X, structure.Nodes[slab.Nodes[j]].Point.Y, structure.Nodes[slab.Nodes[j]].Point.Z);

                int o = str.Objects.FreeNumber;
                str.Objects.CreateContour(o, points);

                // The contour becomes a panel through its thickness and material labels.
                ThicknessMaterialParamsRobot tm = (ThicknessMaterialParamsRobot)slab.ThicknessMaterial;
                RobotSelection sel = (RobotSelection)str.Selections.Create(IRobotObjectType.I_OT_OBJECT);
                sel.AddOne(o);
                str.Objects.SetLabel(sel, IRobotLabelType.I_LT_SLAB_THICKNESS, tm.Thickness);
                str.Objects.SetLabel(sel, IRobotLabelType.I_LT_SLAB_MATERIAL, tm.Material);
            }

            return ok;
        }

        protected string createBracket(ref RobotStructure str, int upper, int relative, double b, double h)
        {
            // One label per bracket size; a size met again reuses its label.
            string name = string.Format(CultureInfo.InvariantCulture, "{0} {1}x{2}", Texts.Bracket, b, h);
            RobotLabelServer labels = str.Labels;
            RobotLabel label = getLabel(ref labels, IRobotLabelType.I_LT_BAR_BRACKET, name);

            RobotBarBracketData data = (RobotBarBracketData)label.Data;
            data.Upper = upper != 0;
            data.Relative = relative != 0;
            data.Length = b;
            data.Height = h;
            labels.Store(label);

            if (labels.Exist(IRobotLabelType.I_LT_BAR_BRACKET, name) == 0)
                name = "";

            return name;
        }

        protected string generateOffsetAuto(int barBase, ref RobotStructure str, ref RobotStructureApplyInfo ai)
        {
            RobotBar bar = (RobotBar)str.Bars.Get(ai.Bars.Get(barBase + 1));
            if (bar is null || bar.HasLabel(IRobotLabelType.I_LT_BAR_SECTION) == 0)
                return "";

            RobotLabelServer labels = str.Labels;
            string section = bar.GetLabelName(IRobotLabelType.I_LT_BAR_SECTION);
            IRobotBarSectionData sectionData = ((RobotLabel)labels.Get(IRobotLabelType.I_LT_BAR_SECTION, section)).Data as IRobotBarSectionData;
            // The bars on top are lifted by half the base section height, so they rest on its top flange.
            double dz = sectionData is null ? 0 : sectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_H) / 2;
            if (!(dz > 0))
                return "";

            string name = Texts.LblOffset + " " + section;
            RobotLabel label = getLabel(ref labels, IRobotLabelType.I_LT_BAR_OFFSET, name);
            RobotBarOffsetData data = (RobotBarOffsetData)label.Data;
            // Offsets are given in the local axes of the bar on top, whose z axis is normal to the roof.
            data.Start.UZ = dz;
            data.End.UZ = dz;
            labels.Store(label);

            return name;
        }

        protected string createCladding(ref RobotStructure str, LoadContour.CladdingDirection dir)
        {
            string name = dir == LoadContour.CladdingDirection.X ? Texts.LblCladdingX : Texts.LblCladdingY;
            RobotLabelServer labels = str.Labels;
            RobotLabel label = getLabel(ref labels, IRobotLabelType.I_LT_OBJECT_CLADDING, name);

            // The cladding carries the panel load to the bars in one direction only.
            RobotCladdingData data = (RobotCladdingData)label.Data;
            data.Direction = dir == LoadContour.CladdingDirection.X ? IRobotCladdingDirection.I_CD_X : IRobotCladdingDirection.I_CD_Y;
            labels.Store(label);

            return name;
        }
    }
}
