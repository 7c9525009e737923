// Stand-in for the enumerations of Robot's COM library RobotOM (only the values the plug-in names,
// plus the few the stand-in itself needs to answer: refused licence, failed calculation, standard section).
namespace RobotOM
{
    public enum IRobotLabelType { I_LT_BAR_SECTION = 1, I_LT_MATERIAL, I_LT_NODAL_SUPPORT, I_LT_BAR_RELEASE, I_LT_BAR_BRACKET, I_LT_BAR_OFFSET, I_LT_OBJECT_CLADDING, I_LT_SLAB_THICKNESS, I_LT_SLAB_MATERIAL, I_LT_BAR_DIMENSIONING }
    public enum IRobotObjectType { I_OT_NODE = 1, I_OT_BAR, I_OT_OBJECT }
    public enum IRobotMaterialType { I_MT_OTHER = 0, I_MT_STEEL, I_MT_CONCRETE, I_MT_SHEETMETAL, I_MT_SLAB }
    public enum IRobotBarSectionType { I_BST_STANDARD = 0, I_BST_COMPLEX }
    public enum IRobotBarSectionShapeType { I_BSST_NONE = 0, I_BSST_I = 1 }
    public enum IRobotBarSectionShape { I_BSST_CMT_UF = 11, I_BSST_CM_UF, I_BSST_WT_U, I_BSST_W_U, I_BSST_SURF_USURF, I_BSST_SPEC_USPEC }
    public enum IRobotBarSectionDataValue { I_BSDV_H, I_BSDV_B, I_BSDV_B2, I_BSDV_TW, I_BSDV_TF, I_BSDV_R1, I_BSDV_R2 }
    public enum IRobotBarSectionNonstdDataValue { I_BSNDV_H, I_BSNDV_B, I_BSNDV_TW, I_BSNDV_TF }
    public enum IRobotBarEndReleaseValue { I_BERV_NONE = 0, I_BERV_STD }
    public enum IRobotCaseNature { I_CN_PERMANENT, I_CN_EXPLOATATION, I_CN_WIND, I_CN_SNOW }
    public enum IRobotCaseAnalizeType { I_CAT_STATIC_LINEAR }
    public enum IRobotLoadRecordType { I_LRT_DEAD, I_LRT_NODE_FORCE, I_LRT_PANEL_UNIFORM }
    public enum IRobotCodeCmbOperator { I_CCBO_AND, I_CCBO_ENVELOPE, I_CCBO_CODE_CMB_AUTO_OR }
    public enum IRobotCodeType { I_CT_STEEL, I_CT_USA_GOST, I_CT_CLIMATIC, I_CT_CODE_COMBINATIONS, I_CT_SNOW_WIND, I_CT_STEEL_CONNECTIONS, I_CT_STEEL_STRUCTURES }
    public enum IRobotCalculationMode { I_CM_FILE_CORE, I_CM_FILE_16 }
    public enum IRobotCalculationStatus { I_CS_OK, I_CS_ERROR }
    public enum IRobotLicenseEntitlement { I_LE_FEA_CHARGE }
    public enum IRobotLicenseEntitlementStatus { I_LES_OK, I_LES_REFUSED }
    public enum IRobotProjectType { I_PT_OTHER }
    public enum IRobotDirectory { I_DT_PROJECT }
    public enum IRobotDialogId { I_DID_NODE_MANAGER = 0, I_DID_SECTION_MANAGER = 2 }
    public enum IRobotViewProjection { I_VP_ISOMETRIC2 }
    public enum IRobotViewDisplayAttributes { I_VDA_FE_PANEL_COMPLEX_DESC, I_VDA_FE_PANEL_INTERIOR, I_VDA_FE_PANEL_NUMBERS, I_VDA_FE_THICKNESS, I_VDA_SECTIONS_COLORS, I_VDA_SECTIONS_SHAPE, I_VDA_STRUCTURE_SUPPORT_SYMBOLS, I_VDA_WORK_PLANE, I_VDA_OBJECT_NODES, I_VDA_INFO_BAR, I_VDA_OBJECT_BAR }
    public enum IRobotParamValueType { I_PVT_INTEGER }
    public enum IRJointConnectionDefType { I_JBT_GENERIC_JOINT }

    public enum IRDimServerMode { I_DSM_REPORT }
    public enum IRDimCalcParamVerifType { I_DCPVT_VERIF, I_DCPVT_OPTIM_VERIF }
    public enum IRDimCalcParamLimitStateType { I_DCPLST_ULS, I_DCPLST_SLS }
    public enum IRDimMembDefType { I_DMD_TYPE_SIMPLE_BAR, I_DMD_TYPE_BEAM, I_DMD_TYPE_COLUMN, I_DMD_TYPE_TRUSS }
    public enum IRDimMembDefIntPsDataType { I_DMD_IPD_DIAG_Y, I_DMD_IPD_DIAG_Z, I_DMD_IPD_DIAG_YY, I_DMD_IPD_DIAG_ZZ }
    public enum IRDimMembDefDeflDataType { I_DMD_LPD_DEFL_U, I_DMD_LPD_DEFL_W }
    public enum IRDimMembDefDispDataType { I_DMD_DPD_DISPL_Y, I_DMD_DPD_DISPL_Z }
    public enum IRDimMembDefLengthDataType { I_DMD_LAD_LU }
    public enum IRDimBuckDiagramCM66 { I_DBTCM66_STRAIGHT, I_DBTCM66_PARAB_2MAIN, I_DBTCM66_USER, I_DBTCM66_ALL_INCL, I_DBTCM66_TRUSS }
    public enum IRDimBuckDiagramEC3 { I_DBTEC3_STRAIGHT, I_DBTEC3_PARAB_2MAIN, I_DBTEC3_CONST, I_DBTEC3_USER, I_DBTEC3_ALL_INCL, I_DBTEC3_TRUSS }
    public enum IRDimBuckDiagramE32 { I_DBTE32_STRAIGHT, I_DBTE32_PARAB_2MAIN, I_DBTE32_CONST, I_DBTE32_USER, I_DBTE32_ALL_INCL, I_DBTE32_TRUSS }
    public enum IRDimBuckDiagramANS { I_DBTAITC360_STRAIGHT, I_DBTAITC360_PARAB_2MAIN, I_DBTAITC360_USER, I_DBTAITC360_ALL_INCL, I_DBTAITC360_TRUSS }
    public enum IRDimLaterBuckTypeCM66 { I_DLBTCM66_GEOM, I_DLBTCM66_ALL_INCL_MEMB, I_DLBTCM66_USER }
    public enum IRDimLaterBuckTypeEC3 { I_DLBTEC3_CONST, I_DLBTEC3_UNPREVENT, I_DLBTEC3_1STORDER }
    public enum IRDimLoadLevelCM66 { I_DLLCM66_EULER2, I_DLLCM66_GEOM }
    public enum IRDimLoadLevelEC3 { I_DLLEC3_2NDORDER, I_DLLEC3_UNPREVENT }
    public enum IRDimLoadLevelE32 { I_DLLE32_FIRSTORDER, I_DLLE32_SECONDORDER }
    public enum IRDimLoadTypeCM66 { I_DLTCM66_STAT1, I_DLTCM66_GEOM, I_DLTCM66_CRIT_MOM }
    public enum IRDimLoadTypeEC3 { I_DLTEC3_2NDORDER, I_DLTEC3_1STORDER }
    public enum IRDimLoadTypeE32 { I_DLTE32_STANDARD2ND, I_DLTE32_1STORDER }
    public enum IRDimLatBuckCoefDiagramCM66 { I_DCF_1, I_DCFCM66_CONST, I_DCF_L_MAX }
    public enum IRDimLatBuckCoeffDiagramEC3 { I_DCF_1, I_DCFEC3_CONST, I_DCF_L_MAX }
    public enum IRDimLatBuckCoeffDiagramE32 { I_DCFE32_1, I_DCFE32_CONST, I_DCFE32_L_MAX }
    public enum IRDimLatBuckCoefDiagramANS { I_DCFAITC360_1, I_DCFAITC360_CRIT, I_DCFAITC360_L_MAX }
    public enum IRDimLatBuckCbCoeffDiagramANS { I_DLBTAITC360_300 }
}
