/*
 * Resolves named variables for a Robot report template from the portal-frame model, the Robot
 * project and the active units. GetValue upper-cases each name and handles loop markers and a few
 * fixed names itself. It sends LT_ names to GetParamFromData and LTX_ names to
 * HandleIndividualVariable, and echoes any other name back as its own value. The loop markers
 * change shared counters (BlockNo, BayNoPlus1, BlockStarted, BayStarted) that later lookups use to
 * pick the current bay, so the order in which the template asks for variables decides the answers.
 * Formatted lookups also store a unit name that LT_UNIT returns, and each request is logged into
 * two lists that TestSaveHistory writes out.
 */
using RobotOM;
using Autodesk.REX.Framework;
using System.Collections.Generic;

namespace REX.DalbeLia.Main.Robot
{
    /// <summary>
    /// Acts as the variable manager extension: GetValue does all the work and GetIndexedValue
    /// declines every request.
    /// </summary>
    class RNoteVariables : IRobotVariableMngrExtension
    {
        /// <summary>
        /// Prefix tests are exact: "LTX_..." does not start with "LT_", because its third character
        /// is X, so the two prefixes never overlap.
        /// </summary>
        const string LT_PREFIX = "LT_";
        const string LTX_PREFIX = "LTX_";
        /// <summary>
        /// Returns the unit name stored by the most recent lookup that ran FormatValue or set a
        /// placeholder, so a template should ask for it right after the value it belongs to.
        /// </summary>
        const string LT_LAST_UNIT_VAR = "LT_UNIT";
        const string LT_PRINTSTART = "LT_PRINTSTART";

        const string LT_BLOCK_START = "LT_BLOCK_START";
        const string LT_BLOCK_END = "LT_BLOCK_END";

        const string LT_BAY_START = "LT_BAY_START";
        const string LT_BAY_END = "LT_BAY_END";

        /// <summary>
        /// "LT_BAYCOUNT" has no case of its own in GetValue; it reaches GetParamFromData through
        /// the LT_ prefix path as "BAYCOUNT".
        /// </summary>
        const string LT_BAY_COUNT = "LT_BAYCOUNT";
    /// <summary>
    /// These two names are matched whole, so the arithmetic happens here: with 3 bays
    /// "LT_BAYCOUNT+1" gives "4".
    /// </summary>
    const string LT_BAY_COUNT_PLUS_1 = "LT_BAYCOUNT+1";
        const string LT_NUMBER_OF_FRAMES_MINUS_1 = "LT_NUMBEROFFRAMES-1";
    const string LT_IS_LAST_BAY = "LT_ISLASTBAY";
    const string LT_ONLY_ONE_BAY = "LT_ONLYONEBAY";

    /// <summary>
    /// The current bay as a 1-based number; lookups read data.Bays.GetByOrder(BayNoPlus1-1).
    /// LT_BLOCK_START resets it to 1, and LT_BAY_END raises it but never past Bays.Count.
    /// </summary>
    int BayNoPlus1 = 1;  // the first bay has number 1 because the C script starts with  'if (bayno > 1) print pagebreak'
    /// <summary>
    /// Set by FormatValue or by the "not_impl_unit" placeholders, and read back by LT_UNIT.
    /// </summary>
    string UnitName4LastParameter;

      /// <summary>
      /// Index of the current block, shown as a letter by LT_BLOCK_START: 0 gives "a", 2 gives "c".
      /// </summary>
      int BlockNo = 0;
      bool BlockStarted = true;  // is true if the parameters loops (start, end) below are called the first time (= loop no 0)
      /// <summary>
      /// Works like BlockStarted for bays: LT_BAY_START arms it and the first following LT_BAY_END
      /// clears it.
      /// </summary>
      bool BayStarted = true;

    Extension extension;
    DataFrame3D data;
    RobotApplication robot;

    /// <summary>
    /// history keeps each upper-cased name once, in first-request order; history2 gets one
    /// "NAME--&gt;"value"" entry on every call.
    /// </summary>
    List<string> history = new List <string>() ;
    List<string> history2 = new List <string>() ;
    
    public RNoteVariables(Extension extension_, DataFrame3D data_, RobotApplication robot_)
      {
     extension = extension_;
     data = data_;
     robot = robot_;
      }

    /// <summary>
    /// Returns false and leaves _var_value unchanged, so indexed variables are never resolved here.
    /// </summary>
    public bool GetIndexedValue(string _var_name, int _cur_index, int _max_index,
      ref string _var_value)
    {
      return false;
    }


    /// <summary>
    /// Returns true when a value was produced; it returns false only when an LTX_ name misses every
    /// case in HandleIndividualVariable.
    /// </summary>
    public bool GetValue(string varName_, ref string varValue)
    {
      // Upper-casing makes every match case-insensitive; the original varName_ is used only for
      // logging, and it is upper-cased there too.
      string varName = varName_.ToUpper();
      if (!history.Contains(varName_.ToUpper()))
     {
     history.Add(varName_.ToUpper());
     }
      
      bool handled = false;
      switch (varName)
      {
        case LT_LAST_UNIT_VAR:
        {
          varValue = UnitName4LastParameter;
          handled = true;
          break;
        }
      // Marked handled without assigning varValue, so the caller keeps whatever value it passed
      // in.
      case "REPORT_PAGE_COUNT":   // if LT_PRINTSTART is used, testing this constant will restart the LT_BAY_START and LT_BAY_END loops
      {
        handled = true;
        break;
      }
      case LT_BLOCK_START:
      {
        // Turns the block index into a letter: BlockNo 1 gives "b". Resetting BayNoPlus1 makes
        // each block's bay loop start again at bay 1.
        varValue = ((char)('a'+BlockNo)).ToString();
        BlockStarted = true;
        BayNoPlus1 = 1;
        handled = true;
        break;
      }
      case LT_BLOCK_END:
      {
        varValue = "";
        handled = true;
        if (BlockStarted) // prevent multiple calls to this section
       {
        // Thanks to the BlockStarted guard, repeated LT_BLOCK_END calls between two LT_BLOCK_START
        // calls move to the next letter only once.
        ++BlockNo;
        BlockStarted = false;
       }
        break;
      }
    case LT_PRINTSTART:
      {
        varValue = "";
        handled = true;
        // Only the block letter is reset here; BayNoPlus1 stays as it is until the next
        // LT_BLOCK_START.
        BlockNo = 0;
        break;
      }
    case LT_BAY_START:
      {
        varValue = "";
        handled = true;
        // Re-arms LT_BAY_END so that the next end marker advances the bay once.
        BayStarted = true;
        break;
      }
      case LT_BAY_END:
      {
        varValue = "";
        handled = true;
        if (BayStarted)  // prevent multiple calls to this section
       {
          // The cap holds BayNoPlus1 at the last bay: with 3 bays, successive bay loops select
          // bays 1, 2, 3, 3.
          if (BayNoPlus1 < data.Bays.Count)
              ++BayNoPlus1;
        BayStarted = false;
       }
        break;
      }
    case LT_BAY_COUNT_PLUS_1:
      {
        varValue = (data.Bays.Count + 1).ToString();
        handled = true;
        break;
      }
    case LT_NUMBER_OF_FRAMES_MINUS_1:      
      {
        // For example, N = 5 gives "4".
        varValue = (data.BaysCollectionParams.N - 1).ToString();
        handled = true;
        break;
      }
    case LT_IS_LAST_BAY:
      {
        // Because of the cap in LT_BAY_END, this stays "1" on every pass after the last bay is
        // reached.
        varValue = (BayNoPlus1 == data.Bays.Count) ? "1" : "0";
        handled = true;
        break;
      }
    case LT_ONLY_ONE_BAY:
      {
        varValue = (data.Bays.Count == 1) ? "1" : "0";
        handled = true;
        break;
      }
      }

      // Only names not matched above reach the prefix routing; note that varName is the
      // upper-cased copy.
      if (handled == false)
      {
        // LT_XXX (not LTX_XXX) stands for common report parameter
        if (IsPrefix(varName, LT_PREFIX))
        {
          varName = varName.Substring(LT_PREFIX.Length);
          handled = GetParamFromData(varName, ref varValue);
        }
        else
        {
          if (IsPrefix(varName, LTX_PREFIX))
          {
            varName = varName.Substring(LTX_PREFIX.Length);
            handled = HandleIndividualVariable(varName, ref varValue);
          }
          else
          {
            // A name with neither prefix is returned as its own upper-cased text and counts as
            // handled.
            varValue = varName;
            handled = true;
          }
        }
      }

    // Logs the name with the final value; for example, 3 bays give LT_BAYCOUNT-->"3".
    string ss = varName_.ToUpper() + "-->\"" + varValue + "\"";
    history2.Add(ss);

      return handled;
    }

    /// <summary>
    /// LT_XXX (not LTX_XXX) stands for common report parameters
    /// </summary>
    bool GetParamFromData(string varName, ref string varValue)
    {
      // These placeholders remain for names that match no case, and handled stays true, so an
      // unknown LT_ name resolves to "not_impl2-NAME" and LT_UNIT returns "not_impl_unit2-NAME".
      varValue = "not_impl2-" + varName;
      UnitName4LastParameter = "not_impl_unit2-" + varName;

      bool handled = true;

    // this LT_ variables are common for all bays, so, it doesn't matter,  which one is taken here:
    GeneralBay bay = null;
    // bay is left null when BayNoPlus1 exceeds Bays.Count, for example with an empty collection;
    // only the cases that read data-wide values do not depend on it.
    if (BayNoPlus1 <=  data.Bays.Count)
    {
      bay = data.Bays.GetByOrder(BayNoPlus1-1);
    }

      switch (varName)
      {
      case "BAYCOUNT":
      {
        FormatValue(data.Bays.Count, EUnitType.Number, ref varValue, ref UnitName4LastParameter);
        break;
      }
      case "LENGTH":
          {
            // Lengths here and below use EUnitType.Inclination, and counts use EUnitType.Number.
            FormatValue(data.BaysCollectionParams.D,
            EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
            break;
          }
      case "NUMBEROFFRAMES":   // number of frames to one side 
      {
        FormatValue(data.BaysCollectionParams.N, EUnitType.Number, ref varValue, ref UnitName4LastParameter);
        break;
      }
      case "FRAMEWIDTH":
      {
        FormatValue(bay.Geometry2D.B, EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "SYMETRICFRAME":
    {
      // This case is not formatted, so the unit name keeps the "not_impl_unit2-" placeholder set
      // above.
      varValue = (bay.Geometry2D.Roof == RoofType.doubleSymetricalRoof) ? "1" : "0";
      break;
    }
    case "LEFTCOLUMNHEIGHT":
      {
        FormatValue(bay.Geometry2D.HCL,
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "RIGHTCOLUMNHEIGHT":
      {
        FormatValue(bay.Geometry2D.HCR, 
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "DISPLACEMENTCOLUMN":   // maximum horizontal displacement of a column in a bay
      {
        FormatValue(data.Analysis.ColumnDisplacement, 
        EUnitType.Millimeter, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "DISPLACEMENTBEAM":  // maximum displacement of a beam in a bay
      {
      FormatValue(data.Analysis.BeamDeflection, 
      EUnitType.Millimeter, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "EAVESDISPLACEMENT":
      {
        FormatValue(data.Analysis.EavesDisplacement,
          EUnitType.Millimeter, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "SLABDISPLACEMENT":  // displacement of a slab beam in a bay
      {
        FormatValue(data.Analysis.SlabBeamDeflection, 
      EUnitType.Millimeter, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "DISPLACEMENTPURLIN":  // maximum displacement of a purlin in a bay
      {
        FormatValue(data.Analysis.PurlinsDeflection,
      EUnitType.Millimeter, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "OFCOLDEFLECTION":
      {
        FormatValue(data.Analysis.OuterFrameColumnsDisplacement,
        EUnitType.Millimeter, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "ROOFHEIGHT":
      {
        FormatValue(bay.Geometry2D.HR, 
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "LEFTFOOTINGDEPTH":
      {
        FormatValue(bay.Geometry2D.HFL, 
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "RIGHTFOOTINGDEPTH":
      {
        FormatValue(bay.Geometry2D.HFR,
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "SUPPORTLEFT":
      {
        // The support value is cast to SupportTypeParamsRobot and its Type string is returned as
        // is; the unit is not updated.
        varValue = ((SupportTypeParamsRobot)(bay.Geometry2D.PaSupp.Value)).Type;
        break;
      }
    case "SUPPORTRIGHT":
      {
        varValue = ((SupportTypeParamsRobot)(bay.Geometry2D.PbSupp.Value)).Type;
        break;
      }

    case "OFDIM2":
    {
        FormatValue(bay.OuterFrame.HOB,
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "OFDIM3":
    {
        FormatValue(bay.OuterFrame.BOCL, 
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
      }

      return handled;
    }

    /// <summary>
    /// Both results come from extension.Units for the same unit type. Callers pass
    /// UnitName4LastParameter as strUnit, and that keeps LT_UNIT in step with the value just
    /// formatted.
    /// </summary>
    void FormatValue(double value, EUnitType unitType, ref string strValue, ref string strUnit)
    {
    strValue = extension.Units.FormatDisplayValue(unitType, value);
    strUnit = extension.Units.DisplayName(unitType);
    }

  /// <summary>
  /// Returns "" when the material label is not available, when label or data is null, or when
  /// varName matches no case. MAT_RE and STEEL_MAT_E are formatted as AreaLoad and MAT_RO as
  /// Density.
  /// </summary>
  string GetMaterialProperty (string matName, string varName)
  {
  string varValue = "";
	if (robot.Project.Structure.Labels.IsAvailable(IRobotLabelType.I_LT_MATERIAL, matName))
	{
	// The label is only created after IsAvailable reports the name as usable for a material label.
	IRobotLabel label = robot.Project.Structure.Labels.Create(IRobotLabelType.I_LT_MATERIAL, matName); 
	if (label != null)
    {
	IRobotMaterialData materialData = (IRobotMaterialData)label.Data; 
	if (materialData != null)
      {
		switch (varName) 
		{ 
		case "MAT_RE": 
			{ 
            FormatValue(materialData.RE, 
            EUnitType.AreaLoad, ref varValue, ref UnitName4LastParameter);
            break; 
	      } 
		case "STEEL_MAT_E": 
			{ 
              FormatValue(materialData.E, 
              EUnitType.AreaLoad, ref varValue, ref UnitName4LastParameter);
              break; 
		    } 
		case "MAT_RO":
			{ 
              FormatValue(materialData.RO,
              EUnitType.Density, ref varValue, ref UnitName4LastParameter);
              break; 
            } 
        }
      }
    }
    }
  return varValue;
  }

  /// <summary>
  /// This method returns column related parameters in a middle frame query
  /// </summary>
  string MidWallParam(string varName)
  {
    // take any column related information from the middle bay because they are the same for both columns
    GeneralBayConsistencyData bay = data.Bays.GetColumnData(BayNoPlus1-1);

    string varValue = "";
    // Returns "" when BayNoPlus1 is above Bays.Count + 1; the column data is fetched before this
    // test.
    if (BayNoPlus1>data.Bays.Count + 1)
    {
      return varValue;
    }

    // Only ISWALLBRACING, FOOTINGDEPTH and SUPPORT produce values. Other names routed here, such
    // as FIRSTSPANWALLBRACING or LZ, come back as "".
    switch(varName)
    {
      case "ISWALLBRACING":
      {
        varValue = bay.DocIsAnyWallBracing() ? "1" : "0";
        break;
      }
      case "FOOTINGDEPTH":
      {
        FormatValue(bay.HFX, EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
      case "SUPPORT":
      {
        varValue = ((SupportTypeParamsRobot)(bay.Px)).Type;
        break;
      }
    }

    return varValue;
  }


    /// <summary>
    /// LTX_XXX - LT stands for Report; X stands for individual; XXX is a constant.
    /// </summary>
    bool HandleIndividualVariable(string varName_, ref string varValue)
      {
       // The name is already upper-case when it comes from GetValue; this makes the method
       // independent of that.
       string varName = varName_.ToUpper();

      bool handled = true;
      // Holds the default steel material name; MAT_NAME returns it and the three material property
      // cases look it up.
      string activeConcreteMat = robot.Project.Preferences.Materials.GetDefault(IRobotMaterialType.I_MT_STEEL);

    // The current bay is fetched on every call, before the switch, even for cases that do not use
    // it.
    GeneralBay bay = data.Bays.GetByOrder(BayNoPlus1-1);

      // Placeholders like those in GetParamFromData. The default case, however, sets handled to
      // false while varValue still carries "not_impl1-NAME" back to the caller.
      varValue = "not_impl1-" + varName;
      UnitName4LastParameter = "not_impl_unit1-" + varName;
      switch (varName)
      {
        case "MAT_NAME":
          varValue = activeConcreteMat;
          break;
        case "STANDARD":
          varValue = robot.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_STEEL_STRUCTURES);
          break;
        case "LOADSCODE":
          varValue = robot.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_CODE_COMBINATIONS);
          break;
      case "ANYTRUSS":
      {
        varValue = "0";
        if (data.DocTrussInAnyBay())
        varValue = "1";
        break;
      }
      case "ANYEAVES":
      {
        varValue = "0";
        if (data.DocEaveInAnyBay())
          varValue = "1";
        break;
      }
      case "ISPURLIN":   // isn't used
      {
        varValue = "0";
        break;
      }
      case "MAT_RE":
      {
        varValue = GetMaterialProperty(activeConcreteMat, varName);
        break;
      }
      case "MAT_RO":
      {
        varValue = GetMaterialProperty(activeConcreteMat, varName);
        break;
      }
      case "STEEL_MAT_E":
      {
        varValue = GetMaterialProperty(activeConcreteMat, varName);
        break;
      }
      case "ANYBRACKETS":
      {
        varValue = "0";
        if (data.DocBracketInAnyBay())
          varValue = "1";
        break;
      }
      case "ANYBRACINGS":
      {
        varValue = "0";
        if (data.DocBracingInAnyBay())
          varValue = "1";
        break;
      }
      case "ISBRACING":   // isn't used
      {
        varValue = "0";
        break;
      }
      case "ROOFLOADSUM":
      {
        // Only loads whose flag is set are added: dead 0.5 flagged and live 1.0 unflagged give
        // 0.5.
        FormatValue((bay.Loads.RoofDeadx ? bay.Loads.RoofDead : 0.0) + (bay.Loads.RoofLivex ? bay.Loads.RoofLive : 0.0), 
        EUnitType.AreaLoad, ref varValue, ref UnitName4LastParameter);
        break;
      }
      case "EAVESLOADSUM":
      {
        FormatValue((bay.Loads.EavesDeadx ? bay.Loads.EavesDead : 0.0) + (bay.Loads.EavesLivex ? bay.Loads.EavesLive : 0.0),
        EUnitType.AreaLoad, ref varValue, ref UnitName4LastParameter);
        break;
      }
      case "LEFTSLABLOADSUM":
      {
        // LEFTSLABLOADSUM and RIGHTSLABLOADSUM read the same SlabDead and SlabLive fields, so both
        // give the same sum.
        FormatValue((bay.Loads.SlabDeadx ? bay.Loads.SlabDead : 0.0) + (bay.Loads.SlabLivex ? bay.Loads.SlabLive : 0.0), 
        EUnitType.AreaLoad, ref varValue, ref UnitName4LastParameter);
        break;
      }
      case "FIRSTSPANWALLBRACING":
        varValue = MidWallParam(varName);
        break;
      case "FIRSTSPANROOFBRACING":
        varValue = MidWallParam(varName);
        break;
      case "MIDDLESPANWALLBRACING":
        varValue = MidWallParam(varName);
        break;
      case "MIDDLESPANROOFBRACING":
        varValue = MidWallParam(varName);
        break;
      case "LASTSPANWALLBRACING":
        varValue = MidWallParam(varName);
        break;
      case "LASTSPANROOFBRACING":
        varValue = MidWallParam(varName);
        break;
      case "ISINTERMEDIATEPOINT":
        varValue = MidWallParam(varName);
        break;
      case "INTERMEDIATEPOINT":
        varValue = MidWallParam(varName);
        break;
      case "ANYLEFTSLABLOAD":
      {
        varValue = "0";
        if (data.DocSlabLoadInAnyBay())
          varValue = "1";
        break;
      }
      case "RIGHTSLABLOADSUM":
      {
        FormatValue((bay.Loads.SlabDeadx ? bay.Loads.SlabDead : 0.0) + (bay.Loads.SlabLivex ? bay.Loads.SlabLive : 0.0), 
        EUnitType.AreaLoad, ref varValue, ref UnitName4LastParameter);
        break;
      }
      case "ANYATTICS":
      {
        varValue = "0";
        if (data.DocAtticInAnyBay())
          varValue = "1";
        break;
      }
      case "FRAMETYPE":   // 1-2D-"In", 2-3D-"In" etc
      {
        // Returns the frame type's numeric value, while OUTERFRAMETYPE returns the enum member's
        // name.
        varValue = ((int)bay.OuterFrame.FrameType).ToString();
        break;
      }
    case "OUTERFRAMETYPE":   // "column-beam", "column-corner-beam",  
    {
      varValue = bay.OuterFrame.FrameType.ToString();
      break;
    }
    case "SNOWWINDCODE":
      {
        varValue = robot.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_SNOW_WIND);
        break;
      }
    case "ANYCANTILEVER":   // isn't used
      {
        varValue = "0";
        break;
      }
    case "ANYOUTERFRAME":
      {
        varValue = "0";
        if (data.DocOuterFrameInAnyBay())
          varValue = "1";
        break;
      }
    case "OFNUMBEROFCOLUMNS": 
      {
        varValue = bay.DocColumnsCount().ToString();
        break;
      }
    case "OFRIGHTCOL":
      {
        // Subtracts BOCR from the bay width: B = 20 and BOCR = 5 give 15.
        FormatValue(bay.Geometry2D.B - bay.OuterFrame.BOCR, 
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    // Adds HOB and HOT: 4 and 1 give 5.
    case "OFTOPBEAM":
      {
        // Formatted with no unit, unlike the other lengths, which use EUnitType.Inclination.
        FormatValue(bay.OuterFrame.HOB + bay.OuterFrame.HOT, 
        EUnitType.Number, ref varValue, ref UnitName4LastParameter);
        break;
      }
    // These four flags are fixed to describe a single first print; none of them depend on the
    // model.
    case "IS1STPRINT":
      {
        varValue = "1";
        break;
      }
    case "MPRINTIDX":
      {
        varValue = "1";
        break;
      }
    case "ISMULTIPRINT":
      {
        varValue = "0";
        break;
      }
    case "ISMULTIRTD":
      {
        varValue = "0";
        break;
      }
    case "ISROOFBRACING":
      {
        varValue = bay.Bracings.DocIsAnyRoofBracing() ? "1" : "0";
        break;
      }
    case "ISWALLBRACING":
      {
        varValue = MidWallParam(varName);
        break;
      }
    case "IS2DORBRACING":   // isn't used
      {
        varValue = "0";
        break;
      }
    case "IS2DORPURLINS":   // isn't used
      {
        varValue = "0";
        break;
      }
    case "SEISMICSTANDARD":
      {
        // No seismic or crane standard is read from the project; both answer "-".
        varValue = "-";
        break;
      }
    case "CONNECTIONCODE":
      {
        varValue = robot.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_STEEL_CONNECTIONS);
        break;
      }
    case "CRANESTANDARD":
      {
        varValue = "-";
        break;
      }
    case "ROOFANGLE2":
      {
        // Formatted as an angle, so LT_UNIT then returns the angle unit name.
        FormatValue(bay.Geometry2D.GetLeftRoofAngle(), EUnitType.Angle, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "ANYSLAB":
      {
        varValue = "0";
        if (data.DocSlabInAnyBay())
          varValue = "1";
        break;
      }
    case "ANYLOAD":
      {
        varValue = "0";
        if (data.DocLoadInAnyBay())
          varValue = "1";
        break;
      }
    case "ANYRIGHTSLABLOAD":
      {
        varValue = "0";
        if (data.DocSlabLoadInAnyBay())
          varValue = "1";
        break;
      }
    case "ANYROOFLOAD":
      {
        varValue = "0";
        if (data.DocRoofLoadInAnyBay())
          varValue = "1";
        break;
      }
    case "ANYEAVESLOAD":
      {
        varValue = "0";
        if (data.DocEaveLoadInAnyBay())
          varValue = "1";
        break;
      }
    case "ANYPURLINS":
      {
        varValue = "0";
        if (data.DocPurlinsInAnyBay())
          varValue = "1";
        break;
      }
    case "FOOTINGDEPTH":
      {
        varValue = MidWallParam(varName);
        break;
      }
    case "SUPPORT":
      {
        varValue = MidWallParam(varName);
        break;
      }
    case "IS2D":
      {
        varValue = "0";
        break;
      }
    case "IS3D":
      {
        varValue = "1";
        break;
      }
    case "LZ": // isn't used
      {
        varValue = MidWallParam(varName);
        break;
      }
    case "LY": // isn't used
      {
        varValue = MidWallParam(varName);
        break;
      }
    case "SECONDPOSTPOSITION":
      {
        // Subtracts the slab's BSR from the bay width, the same pattern as OFRIGHTCOL.
        FormatValue(bay.Geometry2D.B - bay.Slab.BSR,
        EUnitType.Inclination, ref varValue, ref UnitName4LastParameter);
        break;
      }
    case "ACROTERIUM": // isn't used
      {
        varValue = MidWallParam(varName);
        break;
      }
      // An unmatched LTX_ name ends here; GetValue then returns false.
      default:
          {
              handled = false;
              break;
          }
      }

      return handled;
    }

  bool IsPrefix(string varName, string prefix)
    {
      // True only when prefix sits at the very start of varName.
      return varName.IndexOf(prefix) == 0;
    }

    internal void TestSaveHistory()
  {
  // FileMode.Create replaces any existing file. The unique names are written first, then a
  // separator line, then each name-value pair.
  var stream = new System.IO.FileStream("c:\\test.txt", System.IO.FileMode.Create);
  var sw = new System.IO.StreamWriter(stream);

  foreach (string s in history)
  sw.WriteLine(s);

  sw.WriteLine("------------------------------------");

  foreach (string s in history2)
  sw.WriteLine(s);


  // The writer is flushed so its buffered lines reach the stream before the stream is closed.
  sw.Flush();
  stream.Flush();
  stream.Close();
  }

}
}
