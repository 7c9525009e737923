/*
 * Reads material lists and bar-section dimensions from an open Robot project into REX structures.
 * Each reader switches Robot's Interactive mode off while it queries labels, and switches it back
 * on when it was on before. LoadSteelMaterials and LoadConcreteMaterials share LoadMaterials,
 * which filters material labels by type. The ReadSectionData overloads set a SectionParams' name
 * and material and hand it to ReadSection, which finds the section as a project label or in the
 * section database and converts its dimensions to base length units.
 */
using System;
using RobotOM;
using REX.Controls.Forms;
using REX.Geometry;
using REX.Common.Geometry;
using Autodesk.REX.Framework;
namespace REX.Common.Robot.Tools{
    public class RobotDataManagers{
        public static bool LoadSteelMaterials(ref string[] AvailableMaterials,RobotApplication RobotApp){
            return LoadMaterials(ref AvailableMaterials, RobotApp, MaterType.Steel);
        }
        public static bool LoadConcreteMaterials(ref string[] AvailableMaterials,RobotApplication RobotApp){
            return LoadMaterials(ref AvailableMaterials, RobotApp, MaterType.Concrete);
        }
        private static bool LoadMaterials(ref string[] m_AvailableMaterials,RobotApplication m_RobotApp, MaterType Type){
            // The caller receives this single-entry array, together with a false result, whenever
            // no matching material is found.
            m_AvailableMaterials=new string[]{"default"};
            // Interactive is suspended only when it was set, and only in that case is it restored
            // to 1 afterwards.
            bool temporaryIsInteractive=m_RobotApp.Interactive!=0;
            if(temporaryIsInteractive)m_RobotApp.Interactive=0;
            RobotLabelServer LabelServer=m_RobotApp.Project.Structure.Labels;
            RobotNamesArray Names=LabelServer.GetAvailableNames(IRobotLabelType.I_LT_MATERIAL);
            int count = Names.Count;
            // Sized for the case where every name matches; n counts the names kept, in the order
            // Robot lists them.
            string[] materials=new string[count];
            int n=0;
            for (int i = 1; i <= count; i++){
                string materialName=Names.Get(i);
                // A label is built for each name so its material data can be inspected; names
                // whose label is null or whose data is not material data are skipped.
                IRobotLabel label=LabelServer.Create(IRobotLabelType.I_LT_MATERIAL, materialName);
                if(label!=null){
                    if(label.Data is IRobotMaterialData matData){
                        IRobotMaterialType matType;
                        switch (Type){
                            case MaterType.Steel:
                                matType=IRobotMaterialType.I_MT_STEEL;
                                break;
                            case MaterType.Concrete:
                                matType=IRobotMaterialType.I_MT_CONCRETE;
                                break;
                            default:
                                matType=IRobotMaterialType.I_MT_STEEL;
                                break;
                        }
                        // Sheet-metal materials pass the filter for both steel and concrete
                        // requests.
                        if (matData.Type == matType || matData.Type == IRobotMaterialType.I_MT_SHEETMETAL){
                            materials[n++] = materialName; 
                        }
                    }
                }
            }
            if(temporaryIsInteractive)m_RobotApp.Interactive=1;
            // Only the first n slots are copied into an exactly sized result; for 7 names with 3
            // matches, the result has length 3.
            if(n>0){
                m_AvailableMaterials=new string[n];
                for (; n > 0; n--){
                    m_AvailableMaterials[n - 1] =materials[n-1];
                }
            }
            else{
                return false;
            }
            return true;
        }
        /// <summary>
        /// Looks the section up by name alone; node and bar 0 make ReadSection skip the per-end
        /// selection for sections with several nonstandard points unless the joint is generic.
        /// </summary>
        public static bool ReadSectionData(string sectionName, string material, ref SectionParams section,RobotApplication robotApp,REXUnits units,IRJointConnectionDefType defType){
            section.name=sectionName;
            section.materialName=material;
            return ReadSection(ref section, 0, 0, robotApp, units, defType);
        }
        public static bool ReadSectionData(RJointProfile profile, ref SectionParams section,RobotApplication robotApp,REXUnits units,IRJointConnectionDefType defType){
            // A null profile returns false and leaves section untouched.
            if(profile==null)return false;
            section.name=profile.Section;
            section.materialName=profile.Material;
            return ReadSection(ref section, 0, 0, robotApp, units, defType);
        }
        /// <summary>
        /// Passing the node and the profile's bar number lets ReadSection pick the nonstandard
        /// values at the end of that bar which meets the node.
        /// </summary>
        public static bool ReadSectionData(int node,RJointProfile profile, ref SectionParams section,RobotApplication robotApp,REXUnits units,IRJointConnectionDefType defType){
            if(profile==null)return false;
            section.name=profile.Section;
            section.materialName=profile.Material;
            return ReadSection(ref section, node, profile.BarNumber, robotApp, units, defType);
        }
        /// <summary>
        /// Fills section.Dimens and section.shapeType from Robot; section.name must already be set.
        /// A name that exists as a project label is read from that label, which also keeps the
        /// members of a complex section. Otherwise an unnamed label is loaded from the section
        /// database by that name. Dimensions then come from one nonstandard point, from the last
        /// component of a complex section, or from the plain section values, each converted with
        /// BaseFromInterface as a length.
        /// </summary>
        private static bool ReadSection(ref SectionParams section,int node,int barNumber,RobotApplication robotApp,REXUnits units,IRJointConnectionDefType defType){
            IRobotBarSectionData barSectionData=null;
            IRobotBarSectionComplexData complexData=null;
            bool defaultData = true;
            bool IsAlreadyInteractive = robotApp.Interactive>0;
            if (IsAlreadyInteractive){
                robotApp.Interactive = 0;
            }
            if(robotApp.Project.Structure.Labels.IsAvailable(IRobotLabelType.I_LT_BAR_SECTION, section.name))
            {
                IRobotLabel label=robotApp.Project.Structure.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION, section.name);
                if(label!=null){                    
                    barSectionData=label.Data as IRobotBarSectionData;
                    if(barSectionData.Type == IRobotBarSectionType.I_BST_COMPLEX){
                        complexData=barSectionData.Members;
                    }
                    defaultData=false;
                }
            }
            if(defaultData){
                // An empty name gives a temporary label whose data is then filled by
                // LoadFromDBase.
                IRobotLabel label=robotApp.Project.Structure.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION, "");
                if(label==null)return false;
                barSectionData=label.Data as IRobotBarSectionData;                
                barSectionData.LoadFromDBase(section.name);
            }
            if (barSectionData != null){
                bool dimensionsRead = false;
                // A section with more than one nonstandard point is read point by point only for a
                // generic joint or when both node and bar are known; otherwise it falls through to
                // the branches below.
                if (barSectionData.NonstdCount > 1){   // Named nonstd section
                    if (defType==IRJointConnectionDefType.I_JBT_GENERIC_JOINT || (node > 0 && barNumber > 0)){
                        RobotBar bar = null;
                        if (defType != IRJointConnectionDefType.I_JBT_GENERIC_JOINT){
                            // For a generic joint no bar is fetched, and the tests below
                            // short-circuit before they reach it.
                            bar = robotApp.Project.Structure.Bars.Get(barNumber) as RobotBar;
                        }
                        IRobotBarSectionNonstdData nonData=null;
                        // Picks the point at the bar end that meets the node. The start node with
                        // a normal section, or the end node with a reversed one, selects position
                        // 0.0, and the other two cases select 1.0. A generic joint always selects
                        // 0.0. If no point matches, nonData holds the last value GetNonstd
                        // returned.
                        for (int n=1;n<= barSectionData.NonstdCount;n++){
                            nonData=barSectionData.GetNonstd(n);
                            if(nonData==null)continue;
                            //begin
                            if(defType==IRJointConnectionDefType.I_JBT_GENERIC_JOINT || bar.StartNode==node){
                                if(defType==IRJointConnectionDefType.I_JBT_GENERIC_JOINT || !bar.ReversedSection){
                                    if(nonData.Position==0.0)break;
                                }
                                else{
                                    if(nonData.Position==1.0)break;
                                }
                            }
                            //end
                            else{
                                if(!bar.ReversedSection){
                                    if(nonData.Position==1.0)break;
                                }
                                else{
                                    if(nonData.Position==0.0)break;
                                }
                            }
                        }
                        // get the section's dimensions
                        if(nonData!=null){
                            section.Dimens.h = units.BaseFromInterface(nonData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_H), EUnitType.Length);
                            section.Dimens.b = units.BaseFromInterface(nonData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_B), EUnitType.Length);
                            section.Dimens.bf = units.BaseFromInterface(nonData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_B), EUnitType.Length);
                            section.Dimens.b2 = units.BaseFromInterface(nonData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_B), EUnitType.Length);
                            section.Dimens.bf2 = units.BaseFromInterface(nonData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_B), EUnitType.Length);
                            section.Dimens.tw = units.BaseFromInterface(nonData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_TW), EUnitType.Length);
                            section.Dimens.tf = units.BaseFromInterface(nonData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_TF), EUnitType.Length);
                            // Height is taken as H plus both flange thicknesses; with H 200 and TF
                            // 10 in Robot units, h becomes the base equivalent of 220.
                            section.Dimens.h+=2.0*section.Dimens.tf;
                            // Root radii are read from the section as a whole, not from the chosen
                            // point.
                            section.Dimens.r = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_R1), EUnitType.Length);
                            section.Dimens.r2= units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_R2), EUnitType.Length);
                        }
                        // Set even when nonData is null, so the other branches are skipped and
                        // Dimens keeps its previous values.
                        dimensionsRead = true;
                    }
                }
                if(!dimensionsRead){
                    if(complexData!=null){    // Complex section                        
                        // Only the last component of the complex section is measured.
                        IRobotBarSectionComponentShape shape=complexData.GetShape(complexData.Count);
                        section.Dimens.h = units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_H), EUnitType.Length);
                        section.Dimens.b = units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_B), EUnitType.Length);
                        section.Dimens.bf = units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_B), EUnitType.Length);
                        section.Dimens.b2 = units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_B2), EUnitType.Length);
                        section.Dimens.bf2 = units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_B2), EUnitType.Length);
                        section.Dimens.tw = units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_TW), EUnitType.Length);
                        section.Dimens.tf = units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_TF), EUnitType.Length);
                        section.Dimens.r = units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_R1), EUnitType.Length);
                        section.Dimens.r2= units.BaseFromInterface(complexData.GetValue(shape, IRobotBarSectionDataValue.I_BSDV_R2), EUnitType.Length);
                    }
                    else {  // Not nonstandard
                        section.Dimens.h = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_H), EUnitType.Length);
                        section.Dimens.b = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_B), EUnitType.Length);
                        section.Dimens.bf = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_B), EUnitType.Length);
                        section.Dimens.b2 = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_B2), EUnitType.Length);
                        section.Dimens.bf2 = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_B2), EUnitType.Length);
                        section.Dimens.tw = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_TW), EUnitType.Length);
                        section.Dimens.tf = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_TF), EUnitType.Length);
                        section.Dimens.r = units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_R1), EUnitType.Length);
                        section.Dimens.r2= units.BaseFromInterface(barSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_R2), EUnitType.Length);
                    }
                }
                // The shape code is stored as an int, and IsChannelProfile casts it back.
                section.shapeType=(int)barSectionData.ShapeType;
            }
            if (IsAlreadyInteractive){
                robotApp.Interactive = 1;
            }
            // Returns true whether or not section data was found; only a null unnamed label gives
            // false.
            return true;
        }
        /// <summary>
        /// A variant that reads only the plain section values. A generic joint always takes the
        /// database path, which starts from a label named after the project's default bar section.
        /// Interactive mode is restored before the values are read, each value is converted with
        /// Base for the Robot interface, and section is a reference type, so its changes reach the
        /// caller.
        /// </summary>
        private static bool readSection(SectionParams section,RobotApplication m_RobotApp,REXUnits units,IRJointConnectionDefType defType,string section_name){
            IRobotBarSectionData BarSectionData=null;
            bool def_sect=true;
            bool savedInteractive=m_RobotApp.Interactive>0;
            if (savedInteractive){
                m_RobotApp.Interactive = 0;
            }
            if (defType!=IRJointConnectionDefType.I_JBT_GENERIC_JOINT && m_RobotApp.Project.Structure.Labels.IsAvailable(IRobotLabelType.I_LT_BAR_SECTION,section_name)) // Labled section
            {
                IRobotLabel label=m_RobotApp.Project.Structure.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION,section_name);
                if(label!=null){
                    BarSectionData=label.Data as IRobotBarSectionData;
                    def_sect=false;
                }
            }
            if (def_sect){
                IRobotLabel label=m_RobotApp.Project.Structure.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION,m_RobotApp.Project.Structure.Labels.GetDefault(IRobotLabelType.I_LT_BAR_SECTION));
                if(label==null)return false;
                BarSectionData=label.Data as IRobotBarSectionData;
                BarSectionData.LoadFromDBase(section_name);
            }
            if (savedInteractive){
                m_RobotApp.Interactive = 1;
            }       
            if (BarSectionData != null){
                section.Dimens.h=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_H),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.Dimens.b=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_B),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.Dimens.bf=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_B),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.Dimens.b2=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_B2),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.Dimens.bf2=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_B2),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.Dimens.tw=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_TW),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.Dimens.tf=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_TF),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.Dimens.r=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_R1),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.Dimens.r2=units.Base(BarSectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_R2),EUnitType.Length,REXInterfaceType.REXInterfaceType_Robot);
                section.shapeType=(int)BarSectionData.ShapeType;
            }
            return true;
        }

	/// <summary>
	/// True for exactly the six shape codes listed; any other code gives false.
	/// </summary>
	public static bool IsChannelProfile(SectionParams m_Section){
		switch((IRobotBarSectionShape)m_Section.shapeType){
			case IRobotBarSectionShape.I_BSST_CMT_UF:
			case IRobotBarSectionShape.I_BSST_CM_UF:
			case IRobotBarSectionShape.I_BSST_WT_U:
			case IRobotBarSectionShape.I_BSST_W_U:
			case IRobotBarSectionShape.I_BSST_SURF_USURF:
			case IRobotBarSectionShape.I_BSST_SPEC_USPEC:
				return true;
		}
		return false;
	}
        public static bool IsIsoscelesProfile(SectionParams m_Section){
            // Compares height and width with an absolute tolerance of 1e-12 in base units: h 0.2
            // and b 0.2 give true, while h 0.2 and b 0.1 give false.
            return System.Math.Abs(m_Section.Dimens.h - m_Section.Dimens.b) < 1e-12;
        }
        
        /// <summary>
        /// Selects the filter in LoadMaterials; any value not listed in its switch is treated as
        /// steel.
        /// </summary>
        enum MaterType{
            Steel,
            Concrete,
        }
    }
}
