/*
 * Defines one enum that gives each editor message and command a fixed integer, with a string label
 * attached through MSGAttribute and, on many members, an integer attached through TargetId. Apart
 * from TM_TARGET_BRIDGECUTTER_SAWBLADE_SHOW at 54048, the TM_ members and TN_MACH_POSITION take
 * values from 32772 to 33813 and each carries a TargetId. The IDCMD_ members, plus the one spelled
 * ICDMD_, take values from 50001 to 54976, and most of them carry only the label. Every value is
 * written out, so declaration order has no effect on any number, and members of one family can be
 * scattered across the list. A label often differs from its member name, so the attribute text is
 * the string to match, not a form of the identifier.
 */
using System;

namespace NcEditor
{
    /// <summary>
    /// The underlying type is int, because no base type is given, and every value here fits in it.
    /// No member has the value 0, so default(NcEditorMsg) or an unassigned field of this type holds
    /// an unnamed 0 rather than INVALID. Casting an int that matches no member still succeeds, and
    /// ToString then returns the number.
    /// </summary>
    public enum NcEditorMsg
    {
        /// <summary>
        /// This is the only negative value and the only member whose TargetId is -1, which keeps it
        /// apart from both positive bands. It still has to be assigned on purpose, because a
        /// default enum value is 0, not this one.
        /// </summary>
        [MSGAttribute("Invalid")]
        [TargetId(-1)]
        INVALID = -1,
        /// <summary>
        /// The TM_ band starts here. Its values are not declared in numeric order: 32772 comes
        /// first, but 33106 and 33108 appear before 33103, so a lookup by value must not assume a
        /// sorted list.
        /// </summary>
        [MSGAttribute("CloseNestListDlg")]
        [TargetId(68)]
        TM_CLOSENESTLISTDLG = 32772,
        /// <summary>
        /// TargetId 1 also appears on the file-state, modified-flag, auto-save, base-zone and
        /// zone-index members below. Moving one of them to another target means editing only its
        /// attribute, since the value stays unchanged.
        /// </summary>
        [MSGAttribute("OpenFileWithPath")]
        [TargetId(1)]
        TM_OPENFILE_PATHGIVEN = 32773,
        /// <summary>
        /// This member and TM_INSERT_FILES, TM_INSERT_FILE_TO_BUFFER, TM_SETIMPORTUNIT and the
        /// import-parameter pair all share TargetId 44.
        /// </summary>
        [MSGAttribute("ImportFileWithPath")]
        [TargetId(44)]
        TM_IMPORTFILE_PATHGIVEN = 32774,
        /// <summary>
        /// The four work-table members here and TM_SET_AUXTABLE further down share TargetId 52.
        /// Their values are 32779, 32780, 32795 and 33190, so they do not form one contiguous run.
        /// </summary>
        [MSGAttribute("SetWorkTable")]
        [TargetId(52)]
        TM_SET_WORKTABLE = 32779,
        [MSGAttribute("SetWorkTableAvoidZone")]
        [TargetId(52)]
        TM_SET_WORKTABLEAVOIDZONE = 32780,
        [MSGAttribute("GetWorkTable")]
        [TargetId(52)]
        TM_GET_WORKTABLE = 32795,
        /// <summary>
        /// The save-layout and texture on/off members take TargetId 119. The neighbouring grid,
        /// view-data, texture-picture and nest members take 118, even though their values, 33103 to
        /// 33112, are interleaved with these two.
        /// </summary>
        [MSGAttribute("SaveLayoutSvg")]
        [TargetId(119)]
        TM_MATCHTEXTURE_SAVELAYOUTSVG = 33106,
        [MSGAttribute("TextureOnOff")]
        [TargetId(119)]
        TM_TEXTURE_ONOFF = 33108,
        /// <summary>
        /// TM_ISSHOWGRID is 33112 and is declared before TM_CHANGE_VIEWDATA at 33111, so the
        /// declaration order here runs downward by value.
        /// </summary>
        [MSGAttribute("IsShowGrid")]
        [TargetId(118)]
        TM_ISSHOWGRID = 33112,
        [MSGAttribute("ChangeViewData")]
        [TargetId(118)]
        TM_CHANGE_VIEWDATA = 33111,
        /// <summary>
        /// TM_ADDADOBE_NEST is 33110 and TM_ADOBE_GET_PICTURE is 33107. The member name and the
        /// label "GetTexturedPicture" use different words for the same member.
        /// </summary>
        [MSGAttribute("AddAdobeNest")]
        [TargetId(118)]
        TM_ADDADOBE_NEST = 33110,
        [MSGAttribute("GetTexturedPicture")]
        [TargetId(118)]
        TM_ADOBE_GET_PICTURE = 33107,
        [MSGAttribute("SetWorkTexturedPicture")]
        [TargetId(118)]
        TM_SET_WORKTEXTUREDPICTURE = 33103,
        /// <summary>
        /// TargetId 92 is shared by this member, the two line-colour members, and the technics add,
        /// clear and query members near the end of the enum, 32895 to 32923.
        /// </summary>
        [MSGAttribute("SetTechnicsColor")]
        [TargetId(92)]
        TM_SETTECHNICSCOLOR = 32809,
        /// <summary>
        /// TargetId 121 appears twice: here at 33127 and on TM_BRIDGECUTTERSORT_UPDATECNCPARAM at
        /// 33182.
        /// </summary>
        [MSGAttribute("EndSetPartMovePath")]
        [TargetId(121)]
        TM_SETPARTMOVEPATH_END = 33127,
        /// <summary>
        /// Both show-message members take TargetId 4. Their values are adjacent, 32872 and 32871,
        /// in descending order.
        /// </summary>
        [MSGAttribute("CheckPermission")]
        [TargetId(4)]
        TM_SHOWMESSAGE_CHECKPERMISSION = 32872,
        [MSGAttribute("ShowText")]
        [TargetId(4)]
        TM_SHOWMESSAGE_SHOWTEXT = 32871,
        /// <summary>
        /// Inserting files shares TargetId 44 with the other import members, not TargetId 1 with
        /// the file-open members.
        /// </summary>
        [MSGAttribute("InsertFiles")]
        [TargetId(44)]
        TM_INSERT_FILES = 32886,
        /// <summary>
        /// The three language members share TargetId 62 and use 32860, 32862 and 32865. The IDCMD
        /// language commands later in the enum are separate values from 52160 upward and carry no
        /// TargetId.
        /// </summary>
        [MSGAttribute("GetActiveLanguage")]
        [TargetId(62)]
        TM_GETACTIVELANGUAGE = 32862,
        [MSGAttribute("SetActiveLanguage")]
        [TargetId(62)]
        TM_SETACTIVELANGUAGE = 32860,
        /// <summary>
        /// The label is spelled "GetLanguags", the same as the member name, and has to be matched
        /// as written.
        /// </summary>
        [MSGAttribute("GetLanguags")]
        [TargetId(62)]
        TM_GETLANGUAGS = 32865,
        /// <summary>
        /// TargetId 71 covers these two mark-point members and the CCD-mark members at 32912 and
        /// 32913. TM_AUTOGETMARKPOINT at 33196 takes 72 instead.
        /// </summary>
        [MSGAttribute("SetMarkPoint")]
        [TargetId(71)]
        TM_SETMARKPOINT = 32859,
        [MSGAttribute("SetMarkPointVisibleMask")]
        [TargetId(71)]
        TM_SETMARKPOINTVISIBLEMASK = 32858,
        /// <summary>
        /// Both tube queries take TargetId 76, at 32857 and 32856.
        /// </summary>
        [MSGAttribute("GetTubeType")]
        [TargetId(76)]
        TM_GETTUBETYPE = 32857,
        [MSGAttribute("GetTubeParam")]
        [TargetId(76)]
        TM_GETTUBEPARAM = 32856,
        /// <summary>
        /// TargetId 87 groups the active-soft-type, work-coordinate, CNC system parameter and
        /// system-state members, from 32816 to 32855.
        /// </summary>
        [MSGAttribute("GetActiveSoftType")]
        [TargetId(87)]
        TM_GET_ACTIVESOFTTYPE = 32855,
        [MSGAttribute("UpdateWorkcoorOffset")]
        [TargetId(87)]
        TM_UPDATEWORKCOOROFFSET = 32854,
        /// <summary>
        /// TargetId 100 is shared by the five track members here, 32847 to 32851, and by
        /// TM_ANIMATIONSPEED at 32955.
        /// </summary>
        [MSGAttribute("TrackTraceEnd")]
        [TargetId(100)]
        TM_TRACKTRACE_END = 32848,
        [MSGAttribute("TrackTraceStart")]
        [TargetId(100)]
        TM_TRACKTRACE_START = 32847,
        [MSGAttribute("GetTrackType")]
        [TargetId(100)]
        TM_GET_TRACKTYPE = 32851,
        [MSGAttribute("SetTrackType")]
        [TargetId(100)]
        TM_SET_TRACKTYPE = 32850,
        /// <summary>
        /// The label is spelled "SetCliperModel", as in the member name.
        /// </summary>
        [MSGAttribute("SetCliperModel")]
        [TargetId(100)]
        TM_SETCLIPERMODEL = 32849,
        /// <summary>
        /// TM_SETNCEMODIFIED at 32845, TM_FILEMODIFIED at 32805 and TM_SETFILEMODIFIED at 33030 are
        /// three different values, all with TargetId 1. They cannot be used interchangeably where
        /// the number matters.
        /// </summary>
        [MSGAttribute("SetNceModified")]
        [TargetId(1)]
        TM_SETNCEMODIFIED = 32845,
        [MSGAttribute("IsNceModified")]
        [TargetId(1)]
        TM_ISNCEMODIFIED = 32844,
        [MSGAttribute("GetCncTempDir")]
        [TargetId(1)]
        TM_GETCNCTEMPDIR = 32842,
        /// <summary>
        /// TargetId 81 covers the layer colour, unit, layer-set and layer-parameter members, 32834
        /// to 32841, and also TM_GETADOBESLIST_INFO at 32836.
        /// </summary>
        [MSGAttribute("GetLayerColor")]
        [TargetId(81)]
        TM_GETLAYER_COLOR = 32841,
        /// <summary>
        /// The get and set unit pair is out of value order: get is 32834 and set is 32835, the
        /// reverse of the set-before-get pattern used by the layer-parameter pair below.
        /// </summary>
        [MSGAttribute("GetLayersUnit")]
        [TargetId(81)]
        TM_GETLAYERSUNIT = 32834,
        [MSGAttribute("SetLayersUnit")]
        [TargetId(81)]
        TM_SETLAYERSUNIT = 32835,
        /// <summary>
        /// The member name says RECV while the label says "SendLogMsg". It shares TargetId 151 with
        /// the request-message, online-mode and editor-state members.
        /// </summary>
        [MSGAttribute("SendLogMsg")]
        [TargetId(151)]
        TM_RECV_LOGMSG = 32958,
        /// <summary>
        /// The labels on this pair add "ByZoneAdobeID", which the member names TM_SETLAYERS and
        /// TM_GETLAYERS do not contain.
        /// </summary>
        [MSGAttribute("SetLayersByZoneAdobeID")]
        [TargetId(81)]
        TM_SETLAYERS = 32840,
        [MSGAttribute("GetLayersByZoneAdobeID")]
        [TargetId(81)]
        TM_GETLAYERS = 32839,
        [MSGAttribute("SetLayerParam")]
        [TargetId(81)]
        TM_SETLAYER_PARAM = 32838,
        [MSGAttribute("GetLayerParam")]
        [TargetId(81)]
        TM_GETLAYER_PARAM = 32837,
        [MSGAttribute("GetCurrentFilePath")]
        [TargetId(1)]
        TM_GET_CURRENT_FILEPATH = 32828,
        /// <summary>
        /// TargetId 3 marks the CAD-info, select-recover, selected-CAD and nearest-point members,
        /// whose values run from 32826 to 32919.
        /// </summary>
        [MSGAttribute("GetFileCadInfo")]
        [TargetId(3)]
        TM_GET_FILECADINFO = 32827,
        [MSGAttribute("SelectRecover")]
        [TargetId(3)]
        TM_SELECT_RECOVER = 32826,
        /// <summary>
        /// TM_START_SETCHUCKMOVEFLAG carries TargetId 86 and the label "AutoSetChuckMoveFlag". The
        /// chuck-move-flag IDCMD commands at 52928 to 52931 are separate numbers without a
        /// TargetId.
        /// </summary>
        [MSGAttribute("AutoSetChuckMoveFlag")]
        [TargetId(86)]
        TM_START_SETCHUCKMOVEFLAG = 32825,
        /// <summary>
        /// "SYSTME" in the member name is spelled that way. The label uses "SystemParam".
        /// </summary>
        [MSGAttribute("GetCncSystemParam")]
        [TargetId(87)]
        TM_GET_CNCSYSTMEPARAM = 32822,
        [MSGAttribute("SetCncSystemParam")]
        [TargetId(87)]
        TM_SET_CNCSYSTMEPARAM = 32821,
        [MSGAttribute("GetFileState")]
        [TargetId(1)]
        TM_GET_FILESTATE = 32818,
        [MSGAttribute("GetSystemState")]
        [TargetId(87)]
        TM_GET_SYSTEMSTATE = 32817,
        [MSGAttribute("SetSystemState")]
        [TargetId(87)]
        TM_SET_SYSTEMSTATE = 32816,
        /// <summary>
        /// The three base-zone members all take TargetId 1. The size edit at 33179 sits far from
        /// the other two at 32819 and 32820.
        /// </summary>
        [MSGAttribute("ShowBaseZoneAdobe")]
        [TargetId(1)]
        TM_SHOW_BASEZONEADOBE = 32820,
        [MSGAttribute("EditBaseZoneAdobeSize")]
        [TargetId(1)]
        TM_EDIT_BASEZONEADOBESIZE = 33179,
        [MSGAttribute("EditBaseZoneAdobe")]
        [TargetId(1)]
        TM_EDIT_BASEZONEADOBE = 32819,
        /// <summary>
        /// The three work-table picture and filter members use consecutive values, 32915 to 32917,
        /// and TargetId 52.
        /// </summary>
        [MSGAttribute("UpdateWorkTableFilter")]
        [TargetId(52)]
        TM_UPDATE_WORKTABLEFILTER = 32917,
        [MSGAttribute("ClearWorkTablePicture")]
        [TargetId(52)]
        TM_CLEAR_WORKTABLEPICTURE = 32916,
        [MSGAttribute("SetWorkTablePicture")]
        [TargetId(52)]
        TM_SET_WORKTABLEPICTURE = 32915,
        [MSGAttribute("FileAutoSave")]
        [TargetId(1)]
        TM_FILE_AUTOSAVEFILE = 32796,
        /// <summary>
        /// TM_MANUAL_NEST takes TargetId 101. The IDCMD start and end manual-nest commands at 53408
        /// and 53409 are separate values without one.
        /// </summary>
        [MSGAttribute("ManualNest")]
        [TargetId(101)]
        TM_MANUAL_NEST = 32950,
        /// <summary>
        /// This is the only member here with TargetId 63.
        /// </summary>
        [MSGAttribute("CreateReportFile")]
        [TargetId(63)]
        TM_EXPORT_REPORTFILE = 33060,
        [MSGAttribute("AutoGetMarkPoint")]
        [TargetId(72)]
        TM_AUTOGETMARKPOINT = 33196,
        /// <summary>
        /// Load-pile set and get take TargetId 146 at 33195 and 33197. The suction-cup query takes
        /// 147 at 33199.
        /// </summary>
        [MSGAttribute("SetLoadPile")]
        [TargetId(146)]
        TM_SETLOADPILE = 33195,
        [MSGAttribute("GetLoadPileInfo")]
        [TargetId(146)]
        TM_GETLOADPILEINFO = 33197,
        [MSGAttribute("GetSuctionCupInfo")]
        [TargetId(147)]
        TM_GETSUCTIONCUPINFO = 33199,
        /// <summary>
        /// Grinding, polishing, holing and the tech-offset update take TargetId 148 at 33201 to
        /// 33204. Gapping takes 149, and its value, 33065, lies outside that run.
        /// </summary>
        [MSGAttribute("ClearGrinding")]
        [TargetId(148)]
        TM_CLEAR_TECHNICS_GRINDING = 33201,
        [MSGAttribute("ClearPolishing")]
        [TargetId(148)]
        TM_CLEAR_TECHNICS_POLISHING = 33202,
        [MSGAttribute("ClearGapping")]
        [TargetId(149)]
        TM_CLEAR_TECHNICS_GAPPING = 33065,
        [MSGAttribute("ClearGeHole")]
        [TargetId(148)]
        TM_CLEAR_TECHNICS_HOLING = 33203,
        [MSGAttribute("UpdateTechOffset")]
        [TargetId(148)]
        TM_UPDATEGETECHOFFSET = 33204,
        [MSGAttribute("FileModified")]
        [TargetId(1)]
        TM_FILEMODIFIED = 32805,
        /// <summary>
        /// The drain trough member is the only one with TargetId 142.
        /// </summary>
        [MSGAttribute("CreateDrain")]
        [TargetId(142)]
        TM_DRAINTROUGH_CREATE = 33185,
        /// <summary>
        /// TargetId 150 groups the three glass-label members. This member's label,
        /// "GenOriginalGlassInfo", shares no wording with its name.
        /// </summary>
        [MSGAttribute("GenOriginalGlassInfo")]
        [TargetId(150)]
        TM_GLASSLABEL_SAVE_LABELINFO_FORDUALCHANNEL = 33213,
        [MSGAttribute("GetLabelInfo")]
        [TargetId(150)]
        TM_GLASSLABEL_FILEANALYSE_GETLABELINFO = 33208,
        [MSGAttribute("SetSafetyDistanceParam")]
        [TargetId(150)]
        TM_GLASSLABEL_SETSAFEDISTANCEPARAM = 33215,
        /// <summary>
        /// The select-by-count pair is split across targets: TM_SELECTIMPORTPARTCOUNT takes 69 and
        /// TM_CHECKSELECTIMPORTPARTCOUNT takes 70.
        /// </summary>
        [MSGAttribute("SelectImportByCount")]
        [TargetId(69)]
        TM_SELECTIMPORTPARTCOUNT = 33115,
        [MSGAttribute("CheckSelectImportByCount")]
        [TargetId(70)]
        TM_CHECKSELECTIMPORTPARTCOUNT = 33174,
        /// <summary>
        /// TargetId 93 is shared with the cutoff-line, unit-type and weld-rectangle members further
        /// down.
        /// </summary>
        [MSGAttribute("AvoidCountertops")]
        [TargetId(93)]
        TM_AVOIDCOUNTERTOPS = 33026,
        /// <summary>
        /// TargetId 145 also appears on the two IDCMD_BCREGIONTARGET members, reset at 54817 and
        /// start at 54816. This is one of the few places where IDCMD members carry a target.
        /// </summary>
        [MSGAttribute("ExitManualCut")]
        [TargetId(145)]
        TM_EXIT_MANUALCUT = 33192,
        [MSGAttribute("SetAuxTable")]
        [TargetId(52)]
        TM_SET_AUXTABLE = 33190,
        /// <summary>
        /// This member has the TM_ prefix, but its value, 54048, is in the IDCMD band, and like
        /// most IDCMD members it has no TargetId.
        /// </summary>
        [MSGAttribute("SawBladeShow")]
        TM_TARGET_BRIDGECUTTER_SAWBLADE_SHOW = 54048,
        [MSGAttribute("UpdateSortParam")]
        [TargetId(121)]
        TM_BRIDGECUTTERSORT_UPDATECNCPARAM = 33182,
        /// <summary>
        /// From here on most members are IDCMD_ commands with a label and no TargetId. The
        /// mark-point commands fill 52449 to 52455 without gaps.
        /// </summary>
        [MSGAttribute("ShowMarkPoint")]
        IDCMD_MARKPOINTTARGET_SHOWALLMARKPOINT = 52449,
        [MSGAttribute("ClearLinkCCDMarkPoint")]
        IDCMD_MARKPOINTTARGET_CLEARCCDMARKPOINT = 52455,
        [MSGAttribute("ChangeLinkedCCDMarkOrder")]
        IDCMD_MARKPOINTTARGET_CHANGELINKEDCCDMARKORDER = 52454,
        [MSGAttribute("LinkCCDMarkPoint")]
        IDCMD_MARKPOINTTARGET_LINKCCDMARKPOINT = 52453,
        [MSGAttribute("CCDMarkPointTemplate")]
        IDCMD_MARKPOINTTARGET_EDITCCDMARKTEMPLATE = 52452,
        [MSGAttribute("SetCCDMarkPoint")]
        IDCMD_MARKPOINTTARGET_SET_CCDMARKPOINT = 52451,
        [MSGAttribute("DrawCCDMarkPoint")]
        IDCMD_MARKPOINTTARGET_DRAW_CCDMARKPOINT = 52450,
        /// <summary>
        /// The new-part and new-tube commands are 50231 and 50230, next to the file band at 50217
        /// to 50234. The new 3D part command is 52407, well away from them.
        /// </summary>
        [MSGAttribute("NewPart")]
        IDCMD_FILETARGET_OPEN_NEW_PART = 50231,
        [MSGAttribute("NewTube")]
        IDCMD_FILETARGET_OPEN_NEW_TUBE = 50230,
        /// <summary>
        /// The export band uses 52193, 52196 and 52197. IDCMD_NESTTARGET_EXPORTUNNESTEDPARTS,
        /// declared much later, holds 52195 in the same band.
        /// </summary>
        [MSGAttribute("ExportNestTask")]
        IDCMD_EXPORTFILETARGET_EXPORTNESTTASK = 52197,
        [MSGAttribute("ExportNcexFile")]
        IDCMD_EXPORTFILETARGET_EXPORT_NCEX = 52196,
        [MSGAttribute("ExportFile")]
        IDCMD_EXPORTFILETARGET_EXPORT = 52193,
        /// <summary>
        /// The four help commands run from 52128 to 52131, declared in descending order.
        /// </summary>
        [MSGAttribute("DailyTips")]
        IDCMD_HELPTARGET_DAILYTIPS = 52131,
        [MSGAttribute("BraveviaIntro")]
        IDCMD_HELPTARGET_BRAVEVIAINTRO = 52130,
        [MSGAttribute("UserManual")]
        IDCMD_HELPTARGET_USERMANUAL = 52129,
        [MSGAttribute("ShortCutKey")]
        IDCMD_HELPTARGET_SHORTCUTKEY = 52128,
        /// <summary>
        /// The drag and rectangle viewport tools are 32 apart: 51200, 51232, 51264. The labels
        /// spell "Zoon" as written.
        /// </summary>
        [MSGAttribute("ZoonByRect")]
        IDCMD_VIEWPORTZOOMBYRECTTARGET_ZOOMBYRECT = 51264,
        [MSGAttribute("ZoonByDrag")]
        IDCMD_VIEWPORTZOOMBYDRAGTARGET_ZOOMBYDRAG = 51232,
        [MSGAttribute("ViewTranslate")]
        IDCMD_VIEWPORTTRANSLATEBYDRAGTARGET_TRANSLATEBYDRAG = 51200,
        /// <summary>
        /// Only LANG23 and LANG0 are declared here. LANG1 to LANG22 follow further down, and every
        /// language command has the value 52160 plus its index, so LANG23 is 52160 + 23 = 52183.
        /// </summary>
        [MSGAttribute("Lang23")]
        IDCMD_LANGUAGETARGET_LANG23 = 52183,
        [MSGAttribute("Lang0")]
        IDCMD_LANGUAGETARGET_LANG0 = 52160,
        /// <summary>
        /// Deleting all nest results uses 52371, which lies between the import commands at 52355 to
        /// 52361 and the nest extras at 52378 to 52381.
        /// </summary>
        [MSGAttribute("DeleteNestAllResult")]
        IDCMD_NESTTARGET_DELETEALL = 52371,
        /// <summary>
        /// The three simulation commands run from 53382 to 53384.
        /// </summary>
        [MSGAttribute("StopSimulation")]
        IDCMD_SIMULATIONTARGET_ANIMATIONSTOP = 53384,
        [MSGAttribute("PauseSimulation")]
        IDCMD_SIMULATIONTARGET_ANIMATIONPAUSE = 53383,
        [MSGAttribute("StartSimulation")]
        IDCMD_SIMULATIONTARGET_ANIMATIONSTART = 53382,
        /// <summary>
        /// Both labels are spelled "SelectImort", as written. The member names use SELECTIMPORT.
        /// </summary>
        [MSGAttribute("SelectImortPlate")]
        IDCMD_NESTTARGET_SELECTIMPORTPLATE = 52361,
        [MSGAttribute("SelectImortPart")]
        IDCMD_NESTTARGET_SELECTIMPORTPART = 52360,
        [MSGAttribute("UpdateResult")]
        IDCMD_NESTTARGET_UPDATERESULT = 52381,
        [MSGAttribute("ExportUnnestedParts")]
        IDCMD_NESTTARGET_EXPORTUNNESTEDPARTS = 52195,
        [MSGAttribute("BestrewNest")]
        IDCMD_NESTTARGET_BESTREW = 52379,
        [MSGAttribute("OneKeyNest")]
        IDCMD_NESTTARGET_ONEKEYNEST = 52378,
        /// <summary>
        /// DoNesting is 52352. The single and multi-file import commands at 52355 to 52361 use the
        /// same 5235x block.
        /// </summary>
        [MSGAttribute("DoNesting")]
        IDCMD_NESTTARGET_NEST = 52352,
        [MSGAttribute("ShowNestWindow")]
        IDCMD_NESTTARGET_SHOWWINDOW = 52380,
        [MSGAttribute("ImportAdobe")]
        IDCMD_NESTTARGET_IMPORTPLATE = 52359,
        /// <summary>
        /// This tube 3D edit command has a TUBPARTCADCAMEDITTARGET name but holds 52358, inside the
        /// nest import block.
        /// </summary>
        [MSGAttribute("Import3DFilePart")]
        IDCMD_TUBPARTCADCAMEDITTARGET_P3DEDIT = 52358,
        [MSGAttribute("ImportWrappingPart")]
        IDCMD_NESTTARGET_IMPORTWRAPPING = 52357,
        [MSGAttribute("ImportStandardPart")]
        IDCMD_NESTTARGET_IMPORTSTANDARD = 52356,
        [MSGAttribute("ImportPart")]
        IDCMD_NESTTARGET_IMPORTFILE = 52355,
        [MSGAttribute("ClearEdgeGroove")]
        IDCMD_EDGEGROOVETARGET_CLEAREDGEGROOVE = 54752,
        /// <summary>
        /// The vertical-insert family is 52672 to 52675. Set-common at 52674 and clear at 52675 are
        /// declared here; the vertical and horizontal set commands appear further down.
        /// </summary>
        [MSGAttribute("SetCommonInsert")]
        IDCMD_VERTICALINSERTTARGET_SETCOMMONINSERT = 52674,
        [MSGAttribute("ClearVerticalInsert")]
        IDCMD_VERTICALINSERTTARGET_CLEARVERTICALINSERT = 52675,
        [MSGAttribute("InstantSetting")]
        IDCMD_INSTANTSETTINGTARGET_SETTING = 52224,
        /// <summary>
        /// The CAD checker family is 51712 to 51715: check, clear check, envelope and delete
        /// envelope.
        /// </summary>
        [MSGAttribute("ClearEnvelope")]
        IDCMD_CADCHECKERTARGET_DELETEENVELOPE = 51715,
        [MSGAttribute("CreateEnvelope")]
        IDCMD_CADCHECKERTARGET_ENVELOPE = 51714,
        /// <summary>
        /// The origin and berth commands are 51680 to 51682. The CNC-side origin and berth messages
        /// are separate TM_ values with TargetId 47.
        /// </summary>
        [MSGAttribute("SetBerth")]
        IDCMD_SETBERTH_SET = 51682,
        [MSGAttribute("SetOriginByMouse")]
        IDCMD_SETORIGIN_BYMOUSE = 51681,
        [MSGAttribute("SetOrigin")]
        IDCMD_SETORIGIN_SET = 51680,
        [MSGAttribute("Smoother")]
        IDCMD_SMOOTHTARGET_SMOOTH = 52320,
        [MSGAttribute("ClipOverlapLine")]
        IDCMD_OVERLAPTARGET_SELFCLIPOVERLAP = 52256,
        /// <summary>
        /// The label "InstantProcessing" differs in wording from the PREPROCESSING member name.
        /// </summary>
        [MSGAttribute("InstantProcessing")]
        IDCMD_CADPREPROCESSINGTARGET_PREPROCESSING = 52288,
        [MSGAttribute("ClearCadCheck")]
        IDCMD_CADCHECKERTARGET_CLEARCADCHECK = 51713,
        [MSGAttribute("CadCheck")]
        IDCMD_CADCHECKERTARGET_CADCHECK = 51712,
        [MSGAttribute("Gallery")]
        IDCMD_GALLERYTARGET_GALLERY = 51808,
        /// <summary>
        /// The single-shape drawing tools are spaced 32 apart. For example, DrawArc is 50688,
        /// DrawArcBy3Point 50720, DrawCircle 50752, DrawCircleBy3Point 50784, DrawDot 50816, and so
        /// on up to RunwayRectangle at 51136.
        /// </summary>
        [MSGAttribute("DrawText")]
        IDCMD_DRAWTEXTTARGET_DRAWTEXT = 51072,
        [MSGAttribute("DrawStar")]
        IDCMD_DRAWSTARTARGET_DRAWSTAR = 51040,
        [MSGAttribute("DrawPolygon")]
        IDCMD_DRAWPOLYGONTARGET_DRAWPOLYGON = 50976,
        /// <summary>
        /// The polyline tool is 50944. Its sub-commands use the next nine values, 50945 to 50953,
        /// in the order confirm, cancel, close, line, tangent arc, three-point arc, radius arc,
        /// bulge arc and remnant line.
        /// </summary>
        [MSGAttribute("DrawRemnantLine")]
        IDCMD_DRAWPOLYLINETARGET_DRAWREMNANTLINE = 50953,
        [MSGAttribute("DrawPolylineArcBulge")]
        IDCMD_DRAWPOLYLINETARGET_ARC_BULGE = 50952,
        [MSGAttribute("DrawPolylineArcRadius")]
        IDCMD_DRAWPOLYLINETARGET_ARC_RADIUS = 50951,
        [MSGAttribute("DrawPolylineArcThreePoints")]
        IDCMD_DRAWPOLYLINETARGET_ARC_3POINTS = 50950,
        [MSGAttribute("DrawPolylineArcTangent")]
        IDCMD_DRAWPOLYLINETARGET_ARC_TANGENT = 50949,
        [MSGAttribute("DrawPolylineLine")]
        IDCMD_DRAWPOLYLINETARGET_LINE = 50948,
        [MSGAttribute("DrawPolylineClose")]
        IDCMD_DRAWPOLYLINETARGET_CLOSE = 50947,
        /// <summary>
        /// The label is spelled "DrawPolylineCancle"; the member name uses CANCEL.
        /// </summary>
        [MSGAttribute("DrawPolylineCancle")]
        IDCMD_DRAWPOLYLINETARGET_CANCEL = 50946,
        [MSGAttribute("DrawPolylineConfirm")]
        IDCMD_DRAWPOLYLINETARGET_CONFIRM = 50945,
        [MSGAttribute("DrawPolyline")]
        IDCMD_DRAWPOLYLINETARGET_DRAWPOLYLINE = 50944,
        /// <summary>
        /// The rounded and runway rectangle tools are 51104 and 51136, again 32 apart. Their member
        /// names end in ANGLE rather than RECTANGLE.
        /// </summary>
        [MSGAttribute("RunwayRectangle")]
        IDCMD_DRAWRUNWAYRECTANGLETARGET_DRAWRUNWAYANGLE = 51136,
        [MSGAttribute("RoundedRectangle")]
        IDCMD_DRAWROUNDEDRECTANGLETARGET_DRAWROUNDEDANGLE = 51104,
        [MSGAttribute("DrawRectangle")]
        IDCMD_DRAWRECTANGLETARGET_DRAWRECTANGLE = 51008,
        [MSGAttribute("DrawEllipseArc")]
        IDCMD_DRAWELLIPSEARCTARGET_DRAWELLIPSEARC = 50880,
        [MSGAttribute("DrawEllipse")]
        IDCMD_DRAWELLIPSETARGET_DRAWELLIPSE = 50848,
        [MSGAttribute("DrawCircleBy3Point")]
        IDCMD_DRAWCIRCLEBY3POINTTARGET_DRAWCIRCLE = 50784,
        [MSGAttribute("DrawCircle")]
        IDCMD_DRAWCIRCLETARGET_DRAWCIRCLE = 50752,
        [MSGAttribute("DrawLine")]
        IDCMD_DRAWLINETARGET_DRAWLINE = 50912,
        [MSGAttribute("DrawDot")]
        IDCMD_DRAWDOTTARGET_DRAWDOT = 50816,
        /// <summary>
        /// These three order commands, 52882, 52885 and 52886, share the OBJECTORDERTARGET prefix
        /// with the sort commands at 50464 to 50495 but use a different value band.
        /// </summary>
        [MSGAttribute("SortToBottom")]
        IDCMD_OBJECTORDERTARGET_SORTTOBOTTOM = 52886,
        [MSGAttribute("SortToTop")]
        IDCMD_OBJECTORDERTARGET_SORTTOTOP = 52885,
        [MSGAttribute("SpecifyOrder")]
        IDCMD_OBJECTORDERTARGET_MANUSPECIFYORDER = 52882,
        /// <summary>
        /// The line-kind and similarity selectors use 53441 to 53447, apart from 53446.
        /// </summary>
        [MSGAttribute("SelectBiasLine")]
        IDCMD_SELECTTARGET_SELECTBIASLINE = 53443,
        [MSGAttribute("SelectVerticalLine")]
        IDCMD_SELECTTARGET_SELECTVERTICALLINE = 53442,
        [MSGAttribute("SelectHorizontalLine")]
        IDCMD_SELECTTARGET_SELECTHORIZONTALLINE = 53441,
        /// <summary>
        /// The select-by-type commands are 50288 plus the type index, so TYPE0 is 50288 and TYPE15
        /// is 50303. The shape a number stands for is given by the label alone, for example TYPE15
        /// is "SelectBmp".
        /// </summary>
        [MSGAttribute("SelectBmp")]
        IDCMD_SELECTTARGET_SELECTBYTYPE15 = 50303,
        [MSGAttribute("SelectText")]
        IDCMD_SELECTTARGET_SELECTBYTYPE14 = 50302,
        [MSGAttribute("SelectGroup")]
        IDCMD_SELECTTARGET_SELECTBYTYPE13 = 50301,
        [MSGAttribute("SelectCadPath")]
        IDCMD_SELECTTARGET_SELECTBYTYPE12 = 50300,
        [MSGAttribute("SelectPolyline")]
        IDCMD_SELECTTARGET_SELECTBYTYPE11 = 50299,
        [MSGAttribute("SelectStar")]
        IDCMD_SELECTTARGET_SELECTBYTYPE10 = 50298,
        [MSGAttribute("SelectPolygon")]
        IDCMD_SELECTTARGET_SELECTBYTYPE9 = 50297,
        [MSGAttribute("SelectRectangle")]
        IDCMD_SELECTTARGET_SELECTBYTYPE8 = 50296,
        [MSGAttribute("SelectPolylineEx")]
        IDCMD_SELECTTARGET_SELECTBYTYPE7 = 50295,
        [MSGAttribute("SelectEllipseArc")]
        IDCMD_SELECTTARGET_SELECTBYTYPE6 = 50294,
        [MSGAttribute("SelectEllipse")]
        IDCMD_SELECTTARGET_SELECTBYTYPE5 = 50293,
        [MSGAttribute("SelectArc")]
        IDCMD_SELECTTARGET_SELECTBYTYPE4 = 50292,
        [MSGAttribute("SelectCircle")]
        IDCMD_SELECTTARGET_SELECTBYTYPE3 = 50291,
        [MSGAttribute("SelectBeeLine")]
        IDCMD_SELECTTARGET_SELECTBYTYPE2 = 50290,
        [MSGAttribute("SelectLine")]
        IDCMD_SELECTTARGET_SELECTBYTYPE1 = 50289,
        [MSGAttribute("SelectDot")]
        IDCMD_SELECTTARGET_SELECTBYTYPE0 = 50288,
        /// <summary>
        /// The select-by-colour commands are 50280 plus the colour index, but their labels count
        /// from one. For example, SELECTBYCOLOR7 is 50280 + 7 = 50287 and is labelled
        /// "SelectLayer8".
        /// </summary>
        [MSGAttribute("SelectLayer8")]
        IDCMD_SELECTTARGET_SELECTBYCOLOR7 = 50287,
        [MSGAttribute("SelectLayer7")]
        IDCMD_SELECTTARGET_SELECTBYCOLOR6 = 50286,
        [MSGAttribute("SelectLayer6")]
        IDCMD_SELECTTARGET_SELECTBYCOLOR5 = 50285,
        [MSGAttribute("SelectLayer5")]
        IDCMD_SELECTTARGET_SELECTBYCOLOR4 = 50284,
        [MSGAttribute("SelectLayer4")]
        IDCMD_SELECTTARGET_SELECTBYCOLOR3 = 50283,
        [MSGAttribute("SelectLayer3")]
        IDCMD_SELECTTARGET_SELECTBYCOLOR2 = 50282,
        [MSGAttribute("SelectLayer2")]
        IDCMD_SELECTTARGET_SELECTBYCOLOR1 = 50281,
        [MSGAttribute("SelectLayer1")]
        IDCMD_SELECTTARGET_SELECTBYCOLOR0 = 50280,
        [MSGAttribute("SelectSimilarByAngleAndDirection")]
        IDCMD_SELECTTARGET_SELECTSIMILAR_ANGLE_DIR = 53447,
        [MSGAttribute("SelectSimilarByAngle")]
        IDCMD_SELECTTARGET_SELECTSIMILAR_ANGLE = 53445,
        [MSGAttribute("SelectSimilar")]
        IDCMD_SELECTTARGET_SELECTSIMILAR = 53444,
        /// <summary>
        /// The basic selection commands run from Select at 50272 to SelectTiny at 50277. The tiny
        /// and unclosed selectors sit just below the by-colour block that begins at 50280.
        /// </summary>
        [MSGAttribute("SelectTiny")]
        IDCMD_SELECTTARGET_SELECTTINY = 50277,
        [MSGAttribute("SelectUnclosed")]
        IDCMD_SELECTTARGET_SELECTUNCLOSE = 50276,
        [MSGAttribute("SelectCancel")]
        IDCMD_SELECTTARGET_CLEARSELECT = 50275,
        [MSGAttribute("SelectRev")]
        IDCMD_SELECTTARGET_SELECTREV = 50274,
        [MSGAttribute("SelectAll")]
        IDCMD_SELECTTARGET_SELECTALL = 50273,
        [MSGAttribute("Select")]
        IDCMD_SELECTTARGET_SELECT = 50272,
        /// <summary>
        /// The three undo/redo members with a _TARGET or GET_ name carry TargetId 2, at 50244 to
        /// 50246. The plain undo and redo commands just below, 50240 to 50243, carry none.
        /// </summary>
        [MSGAttribute("Redo_N_Target")]
        [TargetId(2)]
        IDCMD_UNDOREDOTARGET_REDO_N_TARGET = 50246,
        [MSGAttribute("Undo_N_Target")]
        [TargetId(2)]
        IDCMD_UNDOREDOTARGET_UNDO_N_TARGET = 50245,
        [MSGAttribute("GetUndoRedoTags")]
        [TargetId(2)]
        IDCMD_UNDOREDOTARGET_GET_UNDOREDOTAGS = 50244,
        [MSGAttribute("Redo_N")]
        IDCMD_UNDOREDOTARGET_REDO_N = 50243,
        [MSGAttribute("Redo")]
        IDCMD_UNDOREDOTARGET_REDO = 50242,
        [MSGAttribute("Undo_N")]
        IDCMD_UNDOREDOTARGET_UNDO_N = 50241,
        [MSGAttribute("Undo")]
        IDCMD_UNDOREDOTARGET_UNDO = 50240,
        /// <summary>
        /// The label is spelled "SaveSelectProcessSycn". The member name uses SYNC.
        /// TM_SAVEFILESELECT_SYNCHRONIZE at 32894 is a different message.
        /// </summary>
        [MSGAttribute("SaveSelectProcessSycn")]
        IDCMD_FILETARGET_SAVE_SELECT_PROCESS_SYNC = 50229,
        [MSGAttribute("SaveSelectProcess")]
        IDCMD_FILETARGET_SAVE_SELECT_PROCESS = 50228,
        /// <summary>
        /// The label "SaveQuiet" corresponds to the WITHOUTDIALOG member name.
        /// </summary>
        [MSGAttribute("SaveQuiet")]
        IDCMD_FILETARGET_SAVE_WITHOUTDIALOG = 50227,
        [MSGAttribute("SaveSelected")]
        IDCMD_FILETARGET_SAVE_SELECT = 50226,
        [MSGAttribute("SaveAsNestFile")]
        IDCMD_FILETARGET_SAVE_AS_NESTFILE = 50225,
        [MSGAttribute("SaveAsSelect")]
        IDCMD_FILETARGET_SAVE_AS_SELECT = 50224,
        [MSGAttribute("SaveAs")]
        IDCMD_FILETARGET_SAVE_AS = 50223,
        [MSGAttribute("SaveNestFile")]
        IDCMD_FILETARGET_SAVE_NESTFILE = 50222,
        /// <summary>
        /// Quick-save of the task file is 50234, above the rest of the save group, which runs from
        /// 50221 to 50229.
        /// </summary>
        [MSGAttribute("QuickSaveTaskFile")]
        IDCMD_FILETARGET_QUICKSAVE_TASKFILE = 50234,
        [MSGAttribute("SaveFile")]
        IDCMD_FILETARGET_SAVE = 50221,
        [MSGAttribute("OpenNestFile")]
        IDCMD_FILETARGET_OPEN_NESTFILE = 50220,
        [MSGAttribute("OpenFile")]
        IDCMD_FILETARGET_OPEN = 50219,
        [MSGAttribute("NewNestFile")]
        IDCMD_FILETARGET_NEW_NESTFILE = 50218,
        /// <summary>
        /// The new and open file commands run upward from 50217, just above the recent-file block.
        /// </summary>
        [MSGAttribute("NewFile")]
        IDCMD_FILETARGET_NEW = 50217,
        /// <summary>
        /// The recent-file commands are 50207 plus their index, so FILE1 is 50208 and FILE8 is
        /// 50215. The ninth slot is named MRUNCE_LAST instead of FILE9, but its label is
        /// "OpenRecentFile9" and its value is 50216.
        /// </summary>
        [MSGAttribute("OpenRecentFile9")]
        IDCMD_FILETARGET_MRUNCE_LAST = 50216,
        [MSGAttribute("OpenRecentFile8")]
        IDCMD_FILETARGET_MRUNCE_FILE8 = 50215,
        [MSGAttribute("OpenRecentFile7")]
        IDCMD_FILETARGET_MRUNCE_FILE7 = 50214,
        [MSGAttribute("OpenRecentFile6")]
        IDCMD_FILETARGET_MRUNCE_FILE6 = 50213,
        [MSGAttribute("OpenRecentFile5")]
        IDCMD_FILETARGET_MRUNCE_FILE5 = 50212,
        [MSGAttribute("OpenRecentFile4")]
        IDCMD_FILETARGET_MRUNCE_FILE4 = 50211,
        [MSGAttribute("OpenRecentFile3")]
        IDCMD_FILETARGET_MRUNCE_FILE3 = 50210,
        [MSGAttribute("OpenRecentFile2")]
        IDCMD_FILETARGET_MRUNCE_FILE2 = 50209,
        [MSGAttribute("OpenRecentFile1")]
        IDCMD_FILETARGET_MRUNCE_FILE1 = 50208,
        /// <summary>
        /// This is the only member with the TN_ prefix and the only one with TargetId 46. Its
        /// value, 33813, is the highest in the TM band.
        /// </summary>
        [MSGAttribute("MachPosition")]
        [TargetId(46)]
        TN_MACH_POSITION = 33813,
        /// <summary>
        /// Set and clear in-tool-point are 54944 and 54945, apart from the other gapping member,
        /// TM_CLEAR_TECHNICS_GAPPING, which is a TM_ message at 33065.
        /// </summary>
        [MSGAttribute("ClearInToolPoint")]
        IDCMD_GAPPINGTARGET_CLEARINTOOLPOINT = 54945,
        [MSGAttribute("SetInToolPoint")]
        IDCMD_GAPPINGTARGET_SETINTOOLPOINT = 54944,
        /// <summary>
        /// This clear command is 53172. It sits in the technics run at 53120 to 53176, not beside
        /// the bridge-cutter sort message.
        /// </summary>
        [MSGAttribute("ClearBridgeCutterCrc")]
        IDCMD_TECHNICSTARGET_CLEARBRIDGECUTTERCRC = 53172,
        [MSGAttribute("EndManualNest")]
        IDCMD_MANUALNESTTARGET_ENDMANUALNEST = 53409,
        [MSGAttribute("StartManualNest")]
        IDCMD_MANUALNESTTARGET_STARTMANUALNEST = 53408,
        /// <summary>
        /// Resetting the tube normal is 53569. The tube rotate and truncate commands use 53605 to
        /// 53609.
        /// </summary>
        [MSGAttribute("ResetTubeNormal")]
        IDCMD_NORMALEDIT_RESET = 53569,
        [MSGAttribute("MirrorRotateFace")]
        IDCMD_TUBEROTATETRUNCATEEDITTARGET_MIRRORROTATE = 53605,
        [MSGAttribute("2DTubeRotateTruncateEdit")]
        IDCMD_TUBEROTATETRUNCATEEDITTARGET__ROTATETRUNCATEEDIT = 53606,
        /// <summary>
        /// The tube pop-dialog edit commands use 53280, 53281 and 53284 to 53286. The labels begin
        /// with "2D", while the member names say TUBEPOPDIALOGEDITTARGET.
        /// </summary>
        [MSGAttribute("2DTubeTruncateEdit")]
        IDCMD_TUBEPOPDIALOGEDITTARGET_TUBETRUNCATEEDIT = 53286,
        [MSGAttribute("2DTubeNormalEdit")]
        IDCMD_TUBEPOPDIALOGEDITTARGET_TUBENORMALEDIT = 53285,
        /// <summary>
        /// IDCMD_TUBEPOPDIALOGEDITTARGET_RESULTCAMEDIT is labelled "2DZoneEdit", which shares no
        /// word with the member name beyond the edit suffix.
        /// </summary>
        [MSGAttribute("2DZoneEdit")]
        IDCMD_TUBEPOPDIALOGEDITTARGET_RESULTCAMEDIT = 53281,
        [MSGAttribute("2DPartEdit")]
        IDCMD_TUBEPOPDIALOGEDITTARGET_PARTEDIT = 53284,
        [MSGAttribute("2DEdit")]
        IDCMD_TUBEPOPDIALOGEDITTARGET_2DEDIT = 53280,
        /// <summary>
        /// The machine commands use 53184 to 53186, in the order machine, unmachine, set machine.
        /// </summary>
        [MSGAttribute("SetMachine")]
        IDCMD_MACHINETARGET_SETMACHINE = 53186,
        [MSGAttribute("UnMachine")]
        IDCMD_MACHINETARGET_UNMACHINE = 53185,
        [MSGAttribute("Machine")]
        IDCMD_MACHINETARGET_MACHINE = 53184,
        /// <summary>
        /// The CAM-to-CAD pair is 52832 and 52834. The member names spell the target CAMTOCAAD; the
        /// labels use "CamToCad".
        /// </summary>
        [MSGAttribute("SeparateCurve")]
        IDCMD_CAMTOCAADTARGET_SEPARATECURVE = 52834,
        [MSGAttribute("CamToCad")]
        IDCMD_CAMTOCAADTARGET_CAMTOCAD = 52832,
        /// <summary>
        /// Dimension display is 51297, next to Measure at 51296, which is declared much further
        /// down.
        /// </summary>
        [MSGAttribute("Dimension")]
        IDCMD_DISTANCETARGET_SHOWDIMENSION = 51297,
        [MSGAttribute("TubeInsert3DPart")]
        IDCMD_IMPORTFILETARGET_INSERT_3D_PART = 52408,
        [MSGAttribute("New3DPart")]
        IDCMD_FILETARGET_OPEN_NEW_3D_PART = 52407,
        /// <summary>
        /// The centering commands run from 53056 to 53059: manual, manual single, auto and clear.
        /// </summary>
        [MSGAttribute("ClearCentering")]
        IDCMD_TUBECENTERINGTARGET_CLEAR = 53059,
        [MSGAttribute("AutoCentering")]
        IDCMD_TUBECENTERINGTARGET_AUTO = 53058,
        [MSGAttribute("ManualSingleCentering")]
        IDCMD_TUBECENTERINGTARGET_MANUAL_SINGLE = 53057,
        [MSGAttribute("ManualCentering")]
        IDCMD_TUBECENTERINGTARGET_MANUAL = 53056,
        /// <summary>
        /// The layer-index commands are 52767 plus the index, counting from one. SETPARAMINDEX1 is
        /// 52768, SETPARAMINDEX8 is 52775, and the name and label numbers agree.
        /// </summary>
        [MSGAttribute("SetLayerIndex8")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX8 = 52775,
        [MSGAttribute("SetLayerIndex7")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX7 = 52774,
        [MSGAttribute("SetLayerIndex6")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX6 = 52773,
        [MSGAttribute("SetLayerIndex5")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX5 = 52772,
        [MSGAttribute("SetLayerIndex4")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX4 = 52771,
        [MSGAttribute("SetLayerIndex3")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX3 = 52770,
        [MSGAttribute("SetLayerIndex2")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX2 = 52769,
        [MSGAttribute("SetLayerIndex1")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX1 = 52768,
        /// <summary>
        /// Mirror H, V and any-angle are 50560 to 50562. TM_MIRROR, with TargetId 12, is a separate
        /// message at 32939.
        /// </summary>
        [MSGAttribute("MirrorAnyAngle")]
        IDCMD_MIRRORTARGET_MIRROR_ANYANGLE = 50562,
        [MSGAttribute("MirrorV")]
        IDCMD_MIRRORTARGET_MIRROR_V = 50561,
        [MSGAttribute("MirrorH")]
        IDCMD_MIRRORTARGET_MIRROR_H = 50560,
        /// <summary>
        /// The trace commands are 53376 to 53381. The label "CentralCurrentPoint" names the member
        /// called MIDDLETRACEPOINT.
        /// </summary>
        [MSGAttribute("CentralCurrentPoint")]
        IDCMD_TRACETARGET_MIDDLETRACEPOINT = 53381,
        [MSGAttribute("ClearTrack")]
        IDCMD_TRACETARGET_CLEARTRACEPATH = 53380,
        [MSGAttribute("ShowCurrentPoint")]
        IDCMD_TRACETARGET_SHOWTRACEPOINT = 53379,
        [MSGAttribute("ShowFeedbackTrack")]
        IDCMD_TRACETARGET_SHOWFEEDBACKPATH = 53378,
        /// <summary>
        /// The label is spelled "ShowMachingTrack", like MACHINGPATH in the member name.
        /// </summary>
        [MSGAttribute("ShowMachingTrack")]
        IDCMD_TRACETARGET_SHOWMACHINGPATH = 53377,
        [MSGAttribute("HideTrack")]
        IDCMD_TRACETARGET_HIDETRACEPATH = 53376,
        /// <summary>
        /// The direction commands are 51392 to 51396. ShowDir, the base at 51392, is declared two
        /// members below, after the nest highlight command.
        /// </summary>
        [MSGAttribute("SetDirCCW")]
        IDCMD_DIRECTIONTARGET_SETCCWDIRECTION = 51396,
        [MSGAttribute("SetDirCW")]
        IDCMD_DIRECTIONTARGET_SETCWDIRECTION = 51395,
        [MSGAttribute("SetDir")]
        IDCMD_DIRECTIONTARGET_SETDIRECTION = 51394,
        [MSGAttribute("ReverseDir")]
        IDCMD_DIRECTIONTARGET_REVERSEDIRECTION = 51393,
        /// <summary>
        /// This nest highlight command is 52415. It is declared among the direction commands, but
        /// its value belongs to the nest block, beside the clear-highlight pair at 52413 and 52414.
        /// </summary>
        [MSGAttribute("HightLightBaseZoneCads")]
        IDCMD_NESTTARGETEX_GLOBALHIGHTLIGHTSET = 52415,
        [MSGAttribute("ShowDir")]
        IDCMD_DIRECTIONTARGET_ADDARROW = 51392,
        /// <summary>
        /// LANG22 down to LANG1 follow the rule of 52160 plus the index. Together with LANG0 and
        /// LANG23 above, they fill 52160 to 52183 without gaps.
        /// </summary>
        [MSGAttribute("Lang22")]
        IDCMD_LANGUAGETARGET_LANG22 = 52182,
        [MSGAttribute("Lang21")]
        IDCMD_LANGUAGETARGET_LANG21 = 52181,
        [MSGAttribute("Lang20")]
        IDCMD_LANGUAGETARGET_LANG20 = 52180,
        [MSGAttribute("Lang19")]
        IDCMD_LANGUAGETARGET_LANG19 = 52179,
        [MSGAttribute("Lang18")]
        IDCMD_LANGUAGETARGET_LANG18 = 52178,
        [MSGAttribute("Lang17")]
        IDCMD_LANGUAGETARGET_LANG17 = 52177,
        [MSGAttribute("Lang16")]
        IDCMD_LANGUAGETARGET_LANG16 = 52176,
        [MSGAttribute("Lang15")]
        IDCMD_LANGUAGETARGET_LANG15 = 52175,
        [MSGAttribute("Lang14")]
        IDCMD_LANGUAGETARGET_LANG14 = 52174,
        [MSGAttribute("Lang13")]
        IDCMD_LANGUAGETARGET_LANG13 = 52173,
        [MSGAttribute("Lang12")]
        IDCMD_LANGUAGETARGET_LANG12 = 52172,
        [MSGAttribute("Lang11")]
        IDCMD_LANGUAGETARGET_LANG11 = 52171,
        [MSGAttribute("Lang10")]
        IDCMD_LANGUAGETARGET_LANG10 = 52170,
        [MSGAttribute("Lang9")]
        IDCMD_LANGUAGETARGET_LANG9 = 52169,
        [MSGAttribute("Lang8")]
        IDCMD_LANGUAGETARGET_LANG8 = 52168,
        [MSGAttribute("Lang7")]
        IDCMD_LANGUAGETARGET_LANG7 = 52167,
        [MSGAttribute("Lang6")]
        IDCMD_LANGUAGETARGET_LANG6 = 52166,
        [MSGAttribute("Lang5")]
        IDCMD_LANGUAGETARGET_LANG5 = 52165,
        [MSGAttribute("Lang4")]
        IDCMD_LANGUAGETARGET_LANG4 = 52164,
        [MSGAttribute("Lang3")]
        IDCMD_LANGUAGETARGET_LANG3 = 52163,
        [MSGAttribute("Lang2")]
        IDCMD_LANGUAGETARGET_LANG2 = 52162,
        [MSGAttribute("Lang1")]
        IDCMD_LANGUAGETARGET_LANG1 = 52161,
        /// <summary>
        /// Rotating to the previous and next face is 53608 and 53609. The mirror-rotate command at
        /// 53605 and the rotate-truncate edit at 53606 belong to the same band.
        /// </summary>
        [MSGAttribute("RotateNextFace")]
        IDCMD_TUBEROTATETRUNCATEEDITTARGET_ROTATENEXTFACE = 53609,
        [MSGAttribute("RotatePreFace")]
        IDCMD_TUBEROTATETRUNCATEEDITTARGET_ROTATEPREFACE = 53608,
        /// <summary>
        /// The label "CollisionDetection" names the member whose target is spelled
        /// COLLISIONDETECTIONT.
        /// </summary>
        [MSGAttribute("CollisionDetection")]
        IDCMD_COLLISIONDETECTIONT_DETECTION = 53536,
        /// <summary>
        /// The check-import-part commands are 52415 plus the count, so PART1 is 52416 and PART10 is
        /// 52425. PARTX at 52426 and the from-recognize variant at 52427 come right after them.
        /// </summary>
        [MSGAttribute("CheckSelectImportPartCountFromRecognize")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPARTCOUNTFROMRECOGNIZE = 52427,
        [MSGAttribute("CheckSelectImportPartX")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPARTX = 52426,
        [MSGAttribute("CheckSelectImportPart10")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART10 = 52425,
        [MSGAttribute("CheckSelectImportPart9")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART9 = 52424,
        [MSGAttribute("CheckSelectImportPart8")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART8 = 52423,
        [MSGAttribute("CheckSelectImportPart7")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART7 = 52422,
        [MSGAttribute("CheckSelectImportPart6")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART6 = 52421,
        [MSGAttribute("CheckSelectImportPart5")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART5 = 52420,
        [MSGAttribute("CheckSelectImportPart4")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART4 = 52419,
        [MSGAttribute("CheckSelectImportPart3")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART3 = 52418,
        [MSGAttribute("CheckSelectImportPart2")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART2 = 52417,
        [MSGAttribute("CheckSelectImportPart1")]
        IDCMD_NESTTARGETEXPLUS_CHECKIMPORTPART1 = 52416,
        /// <summary>
        /// This member's prefix is spelled ICDMD_, not IDCMD_, so any search or filter on the
        /// IDCMD_ prefix does not find it. Its value is 52404.
        /// </summary>
        [MSGAttribute("ImportCustomPart")]
        ICDMD_NESTTARGET_IMPORTCUSTOMPART = 52404,
        /// <summary>
        /// The select-import-part commands are 52388 plus the count, so PART1 is 52389 and PART10
        /// is 52398. The from-recognize variant is 52406.
        /// </summary>
        [MSGAttribute("SelectImportPartCountFromRecognize")]
        IDCMD_NESTTARGET_IMPORTPARTCOUNTFROMRECOGNIZE = 52406,
        [MSGAttribute("SelectImportPart10")]
        IDCMD_NESTTARGET_IMPORTPART10 = 52398,
        [MSGAttribute("SelectImportPart9")]
        IDCMD_NESTTARGET_IMPORTPART9 = 52397,
        [MSGAttribute("SelectImportPart8")]
        IDCMD_NESTTARGET_IMPORTPART8 = 52396,
        [MSGAttribute("SelectImportPart7")]
        IDCMD_NESTTARGET_IMPORTPART7 = 52395,
        [MSGAttribute("SelectImportPart6")]
        IDCMD_NESTTARGET_IMPORTPART6 = 52394,
        [MSGAttribute("SelectImportPart5")]
        IDCMD_NESTTARGET_IMPORTPART5 = 52393,
        [MSGAttribute("SelectImportPart4")]
        IDCMD_NESTTARGET_IMPORTPART4 = 52392,
        [MSGAttribute("SelectImportPart3")]
        IDCMD_NESTTARGET_IMPORTPART3 = 52391,
        [MSGAttribute("SelectImportPart2")]
        IDCMD_NESTTARGET_IMPORTPART2 = 52390,
        [MSGAttribute("SelectImportPart1")]
        IDCMD_NESTTARGET_IMPORTPART1 = 52389,
        /// <summary>
        /// Remnant generation is 52405, between the custom-part import at 52404 and the
        /// from-recognize import at 52406.
        /// </summary>
        [MSGAttribute("GenerateRemnant")]
        IDCMD_NESTTARGET_GENERATEREMNANT = 52405,
        /// <summary>
        /// The circle and LED nest tools use 52992 and 52994 to 52996. Adjust, 52996, is declared
        /// after erase, 52995.
        /// </summary>
        [MSGAttribute("CircleErase")]
        IDCMD_NESTTARGET_ERASE = 52995,
        [MSGAttribute("CircleAdjust")]
        IDCMD_NESTTARGET_ADJUST = 52996,
        [MSGAttribute("CircleNumCheck")]
        IDCMD_NESTTARGET_CHECK = 52994,
        [MSGAttribute("LEDNest")]
        IDCMD_NESTTARGET_LEDNEST = 52992,
        /// <summary>
        /// The nest export commands are 52384 and 52385. The renest and fill commands use 52399 to
        /// 52402.
        /// </summary>
        [MSGAttribute("ExportSelectNest")]
        IDCMD_NESTTARGETEX_EXPORTSELECT = 52385,
        [MSGAttribute("ExportNest")]
        IDCMD_NESTTARGETEX_EXPORTSINGLE = 52384,
        [MSGAttribute("RenestAllBlank")]
        IDCMD_NESTTARGETEX_RENEST_ALL_BLANK = 52402,
        [MSGAttribute("RenestAll")]
        IDCMD_NESTTARGETEX_RENEST_ALL = 52401,
        [MSGAttribute("NestFillParts")]
        IDCMD_NESTTARGETEX_FILL = 52400,
        [MSGAttribute("Renest")]
        IDCMD_NESTTARGETEX_RENEST = 52399,
        [MSGAttribute("ImportSheet")]
        IDCMD_NESTTARGET_IMPORTSHEET = 52429,
        /// <summary>
        /// The tube section combine and separate commands are 52410 and 52411, with the 3D part
        /// draw at 52412. The labels spell "Seperate" as written.
        /// </summary>
        [MSGAttribute("TubePartSectionSeperate")]
        IDCMD_NESTTARGET_SECTIONSEPERATE = 52411,
        [MSGAttribute("TubePartSectionCombine")]
        IDCMD_NESTTARGET_SECTIONCOMBINE = 52410,
        [MSGAttribute("Import3DPart")]
        IDCMD_NESTTARGET_DRAW3DPART = 52412,
        [MSGAttribute("ExportSelectedPart")]
        IDCMD_NESTTARGET_EXPORTSELECTEDPART = 52388,
        [MSGAttribute("ExportPart")]
        IDCMD_NESTTARGET_EXPORTPART = 52387,
        /// <summary>
        /// The chuck-move-flag commands run from back at 52928 to clear at 52931.
        /// </summary>
        [MSGAttribute("ClearChuckMoveFlag")]
        IDCMD_CHUCKMOVEFLAGTARGET_CLEAR = 52931,
        [MSGAttribute("AutoChuckMoveFlag")]
        IDCMD_CHUCKMOVEFLAGTARGET_AUTO = 52930,
        [MSGAttribute("ForwardChuckMoveFlag")]
        IDCMD_CHUCKMOVEFLAGTARGET_FORWARD = 52929,
        [MSGAttribute("BackChuckMoveFlag")]
        IDCMD_CHUCKMOVEFLAGTARGET_BACK = 52928,
        /// <summary>
        /// These two insert commands, 52672 and 52673, complete the vertical-insert family declared
        /// earlier.
        /// </summary>
        [MSGAttribute("SetHorizontalInsert")]
        IDCMD_VERTICALINSERTTARGET_SETHORIZONTALINSERT = 52673,
        [MSGAttribute("SetVerticalInsert")]
        IDCMD_VERTICALINSERTTARGET_SETVERTICALINSERT = 52672,
        /// <summary>
        /// The bevel manual sort is 52881, inside the manual-sort band at 52864 to 52886.
        /// </summary>
        [MSGAttribute("BevelManualSort")]
        IDCMD_MANUALSORTTARGET_BEVEL_MANUALSORT = 52881,
        [MSGAttribute("ClearAllHighLight")]
        IDCMD_NESTTARGETEX_CLEARALLHIGHLIGHT = 52414,
        [MSGAttribute("ClearHighLight")]
        IDCMD_NESTTARGETEX_CLEARHIGHLIGHT = 52413,
        /// <summary>
        /// Inner compensation is 53154. Its clear command is 53155 and is declared further down,
        /// among the technics commands.
        /// </summary>
        [MSGAttribute("InnerCompensation")]
        IDCMD_INNERDIAFIRSTTARGET_INNERCOMPENSATION = 53154,
        /// <summary>
        /// Exploding micro-connects is 52513, next to the general explode command at 52512.
        /// </summary>
        [MSGAttribute("ExplodeMicroConnect")]
        IDCMD_TECHNICSTARGET_EXPLODEMICROCONNECT = 52513,
        [MSGAttribute("Bridge")]
        IDCMD_BRIDGETARGET_BRIDGE = 52544,
        [MSGAttribute("ReleaseAngle")]
        IDCMD_RELEASEANGLETARGET_RELEASEANGLE = 52576,
        [MSGAttribute("ReducePolyline")]
        IDCMD_REDUCEPOLYLINETARGET_REDUCEPOLYLINE = 52896,
        /// <summary>
        /// The tool-path adjustment is 54976, the highest IDCMD value in the enum.
        /// </summary>
        [MSGAttribute("AdjustToolPath")]
        IDCMD_GLASSCUTLABELTARGET_ADJUSTTOOLPATH = 54976,
        /// <summary>
        /// The label is spelled "AngelMeasure", as in the member name.
        /// </summary>
        [MSGAttribute("AngelMeasure")]
        IDCMD_ANGELMEASURETARGET_ANGELMEASURE = 51328,
        [MSGAttribute("Measure")]
        IDCMD_DISTANCETARGET_DISTANCE = 51296,
        /// <summary>
        /// The tube array, partition and location commands are 52736, 53216 and 52640. Each sits in
        /// its own value band.
        /// </summary>
        [MSGAttribute("TubeArray")]
        IDCMD_TUBEARRAYTARGET_TUBEARRAY = 52736,
        [MSGAttribute("TubePartition")]
        IDCMD_TUBEPARTITIONTARGET_TUBEPARTITION = 53216,
        [MSGAttribute("TubeLocation")]
        IDCMD_TUBELOCATIONTARGET_TUBELOCATION = 52640,
        /// <summary>
        /// The part-mark commands are 51744 to 51746. The label "ShowTransveralLineMark" is spelled
        /// as written.
        /// </summary>
        [MSGAttribute("EditPartMark")]
        IDCMD_PARTMARKTARGET_EDITMARK = 51746,
        [MSGAttribute("ShowTransveralLineMark")]
        IDCMD_PARTMARKTARGET_SHOWTRANSVERSALLINEMARK = 51745,
        [MSGAttribute("ShowPartMark")]
        IDCMD_PARTMARKTARGET_SHOWMARK = 51744,
        [MSGAttribute("Extend")]
        IDCMD_EXTENDTARGET_EXTEND = 53504,
        /// <summary>
        /// Auto mark and clear auto mark are 53632 and 53633.
        /// </summary>
        [MSGAttribute("ClearAutoMark")]
        IDCMD_AUTOMARK_TARGET_CLEARMARK = 53633,
        [MSGAttribute("AutoMark")]
        IDCMD_AUTOMARK_TARGET_MARK = 53632,
        [MSGAttribute("Explode")]
        IDCMD_EXPLODETARGET_EXPLODE = 52512,
        /// <summary>
        /// Rectangular array is 50496, with manual and smart variants at 50497 and 50498. Circular
        /// array is 50528, 32 higher.
        /// </summary>
        [MSGAttribute("SmartManualArray")]
        IDCMD_RECTARRAYTARGET_SMARTARRAY = 50498,
        [MSGAttribute("ManualArray")]
        IDCMD_RECTARRAYTARGET_MANUALARRAY = 50497,
        [MSGAttribute("CircleArray")]
        IDCMD_CIRCLEARRAYTARGET_CIRCLEARRAY = 50528,
        [MSGAttribute("RectArray")]
        IDCMD_RECTARRAYTARGET_RECTARRAY = 50496,
        /// <summary>
        /// Manual sort starts at 52869. Its step commands take 52870 to 52880, and the show
        /// commands take 52864, 52865 and 52867 below it.
        /// </summary>
        [MSGAttribute("ManualCancel")]
        IDCMD_MANUALSORTTARGET_EXIT = 52880,
        [MSGAttribute("ManualSuccess")]
        IDCMD_MANUALSORTTARGET_SUCCESS = 52879,
        [MSGAttribute("ManualDrawLine")]
        IDCMD_MANUALSORTTARGET_DRAWLINE = 52878,
        [MSGAttribute("SortBack")]
        IDCMD_MANUALSORTTARGET_SORTBACK = 52877,
        [MSGAttribute("FinishOthers")]
        IDCMD_MANUALSORTTARGET_FINISHOTHERS = 52876,
        [MSGAttribute("Move2Last")]
        IDCMD_MANUALSORTTARGET_MOVE2LAST = 52875,
        [MSGAttribute("Move2First")]
        IDCMD_MANUALSORTTARGET_MOVE2FIRST = 52874,
        [MSGAttribute("MoveBackStep")]
        IDCMD_MANUALSORTTARGET_MOVEBACKSTEP = 52873,
        [MSGAttribute("MoveForwardStep")]
        IDCMD_MANUALSORTTARGET_MOVEFORWARDSTEP = 52872,
        [MSGAttribute("StartFromThis")]
        IDCMD_MANUALSORTTARGET_STARTFROMTHIS = 52871,
        [MSGAttribute("ManualRestart")]
        IDCMD_MANUALSORTTARGET_RESTART = 52870,
        /// <summary>
        /// SortToBack and SortToForward are 52884 and 52883, between the order commands at 52882
        /// and 52885.
        /// </summary>
        [MSGAttribute("SortToBack")]
        IDCMD_MANUALSORTTARGET_SORTTOBACK = 52884,
        [MSGAttribute("SortToForward")]
        IDCMD_MANUALSORTTARGET_SORTTOFORWARD = 52883,
        [MSGAttribute("ManualSort")]
        IDCMD_MANUALSORTTARGET_MANUALSORT = 52869,
        [MSGAttribute("ShowEmptyPath")]
        IDCMD_MANUALSORTTARGET_SHOWEMPTYPATH = 52867,
        [MSGAttribute("ShowPartOrder")]
        IDCMD_MANUALSORTTARGET_SHOWPARTORDER = 52865,
        [MSGAttribute("ShowOrder")]
        IDCMD_MANUALSORTTARGET_SHOWORDER = 52864,
        /// <summary>
        /// The label "WoodAutoSaveFile" names the NESTTARGET auto-save command, 52409.
        /// TM_FILE_AUTOSAVEFILE, with TargetId 1, is a separate message at 32796.
        /// </summary>
        [MSGAttribute("WoodAutoSaveFile")]
        IDCMD_NESTTARGET_AUTOSAVEFILE = 52409,
        [MSGAttribute("NewBlankNestResult")]
        IDCMD_NESTTARGET_NEWRESULT = 52403,
        /// <summary>
        /// Clearing speed spots is 53176 under the TECHNICSTARGETEX prefix. Setting them is 54914
        /// under GLASSEDGETARGET.
        /// </summary>
        [MSGAttribute("ClearSpeedSpot")]
        IDCMD_TECHNICSTARGETEX_CLEARSPEEDSPOT = 53176,
        [MSGAttribute("SetSpeedSpot")]
        IDCMD_GLASSEDGETARGET_SETSPEEDSPOT = 54914,
        [MSGAttribute("SetPunchPoint")]
        IDCMD_GLASSEDGETARGET_SETPUNCHPOINT = 54913,
        /// <summary>
        /// The two bridge-cutter region commands carry TargetId 145, the same as TM_EXIT_MANUALCUT,
        /// and their labels speak of manual cut.
        /// </summary>
        [MSGAttribute("ResetManualCut")]
        [TargetId(145)]
        IDCMD_BCREGIONTARGET_RESET = 54817,
        [MSGAttribute("StartManualCut")]
        [TargetId(145)]
        IDCMD_BCREGIONTARGET_START = 54816,
        [MSGAttribute("ClearBasinHole")]
        IDCMD_TECHNICSTARGETEX_CLEARBASINHOLE = 53175,
        /// <summary>
        /// The label is spelled "ClearAdobeline", as written.
        /// </summary>
        [MSGAttribute("ClearAdobeline")]
        IDCMD_CADCAMRESTFULTARGET_CLEARADOBELINE = 54625,
        /// <summary>
        /// Clearing punching is the only member with TargetId 123.
        /// </summary>
        [MSGAttribute("ClearPunching")]
        [TargetId(123)]
        IDCMD_PUNCHINGTARGET_CLEARPUNCHING = 54112,
        /// <summary>
        /// The slab-mover commands fill 53920 to 53925.
        /// </summary>
        [MSGAttribute("AutoSlabMover")]
        IDCMD_SLABMOVERTARGET_AUTOSLABMOVER = 53925,
        [MSGAttribute("ClearAllSlabMoverTechnics")]
        IDCMD_SLABMOVERTARGET_CLEARALLSLABMOVERTECHNICS = 53924,
        [MSGAttribute("ClearSlabMoverTechnics")]
        IDCMD_SLABMOVERTARGET_CLEARSLABMOVERTECHNICS = 53923,
        [MSGAttribute("ActiveSuckerMotionSetting")]
        IDCMD_SLABMOVERTARGET_SUCKERMOTIONSETTING = 53922,
        [MSGAttribute("ActiveTwoPointThroughLine")]
        IDCMD_SLABMOVERTARGET_TWOPOINTTHROUGHLINE = 53921,
        [MSGAttribute("ActiveExtendThroughLine")]
        IDCMD_SLABMOVERTARGET_EXTENDTHROUGHLINE = 53920,
        /// <summary>
        /// The system-parameter dialog is 52961.
        /// </summary>
        [MSGAttribute("ShowSystemParam")]
        IDCMD_SYSTEMPARAMTARGET_SYSTEMPARAM_DLG = 52961,
        /// <summary>
        /// Group and quantity modify are 53089 and 53088. Their names have no family word between
        /// IDCMD_ and TARGET_.
        /// </summary>
        [MSGAttribute("GroupModify")]
        IDCMD_TARGET_GROUPMODIFY = 53089,
        [MSGAttribute("QuantityModify")]
        IDCMD_TARGET_QUANTITYMODIFY = 53088,
        [MSGAttribute("GraphicLocation")]
        IDCMD_GRAPHICLOCATIONTARGET_LOCATION = 53024,
        /// <summary>
        /// The parameter-layer map commands use 52784 to 52788. The colour map at 52787 is declared
        /// between the two lxd layer-set members.
        /// </summary>
        [MSGAttribute("SetLxdLayerMapDlgExport")]
        IDCMD_PARAMLAYERTARGET_SETLXD_LAYERSET_EXPORT = 52788,
        [MSGAttribute("SetLxdLayerMapDlg")]
        IDCMD_PARAMLAYERTARGET_SETLXD_LAYERSET = 52786,
        [MSGAttribute("LayerMapColor")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX_COLORMAP = 52787,
        [MSGAttribute("LayerMapDlg")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX_LAYERSET = 52785,
        [MSGAttribute("LayerMap")]
        IDCMD_PARAMLAYERTARGET_SETPARAMINDEX_LAYERMAP = 52784,
        /// <summary>
        /// The fill and unclosed commands run from Fill at 51648 to ShowUnclosedBox at 51662.
        /// </summary>
        [MSGAttribute("ShowUnclosedBox")]
        IDCMD_UNCLOSEDTARGET_BOX = 51662,
        [MSGAttribute("ShowUnclosedRect")]
        IDCMD_UNCLOSEDTARGET_SHOWRECT = 51661,
        [MSGAttribute("ShowUnclosed")]
        IDCMD_UNCLOSEDTARGET_SHOW = 51660,
        [MSGAttribute("SelectOuter")]
        IDCMD_FILLTARGET_SELECTOUTER = 51659,
        [MSGAttribute("SelectInner")]
        IDCMD_FILLTARGET_SELECTINNER = 51658,
        [MSGAttribute("CleanViewFilling")]
        IDCMD_FILLTARGET_CLEANVIEWFILLING = 51657,
        [MSGAttribute("FillMode")]
        IDCMD_FILLTARGET_SELECTFILLMODE = 51656,
        [MSGAttribute("WireFramMode")]
        IDCMD_FILLTARGET_SELECTWIREFRAMEMODE = 51655,
        [MSGAttribute("SelectTranMode")]
        IDCMD_FILLTARGET_SELECTTRANSLUCENTMODE = 51654,
        [MSGAttribute("SelectTopAqueMode")]
        IDCMD_FILLTARGET_SELECTOPAQUEMODE = 51653,
        /// <summary>
        /// AutoSetFill is 51651 and ReverseFill is 51652, declared in that order even though
        /// ReverseFill appears after it in the fill sequence.
        /// </summary>
        [MSGAttribute("AutoSetFill")]
        IDCMD_FILLTARGET_AUTOSETFILL = 51651,
        [MSGAttribute("ReverseFill")]
        IDCMD_FILLTARGET_REVERSEFILL = 51652,
        [MSGAttribute("SwitchFill")]
        IDCMD_FILLTARGET_SWITCHFILL = 51650,
        [MSGAttribute("Unfill")]
        IDCMD_FILLTARGET_UNFILL = 51649,
        [MSGAttribute("Fill")]
        IDCMD_FILLTARGET_FILL = 51648,
        /// <summary>
        /// The first delete commands are 51520 to 51525. The rest of the family, 51526 to 51536, is
        /// declared further down.
        /// </summary>
        [MSGAttribute("DeleteArc")]
        IDCMD_DELETETARGET_DELETEARC = 51525,
        [MSGAttribute("DeleteCircle")]
        IDCMD_DELETETARGET_DELETECIRCLE = 51524,
        [MSGAttribute("DeletePolyline")]
        IDCMD_DELETETARGET_DELETEPOLYLINE = 51523,
        [MSGAttribute("DeleteLine")]
        IDCMD_DELETETARGET_DELETELINE = 51522,
        [MSGAttribute("DeleteDot")]
        IDCMD_DELETETARGET_DELETEDOT = 51521,
        [MSGAttribute("Delete")]
        IDCMD_DELETETARGET_DELETE = 51520,
        /// <summary>
        /// The clipboard commands are 51488 to 51493. DatumCopy, 51493, is the highest of them
        /// although it is declared between Paste and Copy.
        /// </summary>
        [MSGAttribute("ClearClipBoard")]
        IDCMD_CLIPBOARDTARGET_CLEAR = 51492,
        [MSGAttribute("PasteAsGroup")]
        IDCMD_CLIPBOARDTARGET_PASTEASGROUP = 51491,
        [MSGAttribute("Paste")]
        IDCMD_CLIPBOARDTARGET_PASTE = 51490,
        [MSGAttribute("DatumCopy")]
        IDCMD_CLIPBOARDTARGET_DATUMCOPY = 51493,
        [MSGAttribute("Copy")]
        IDCMD_CLIPBOARDTARGET_COPY = 51489,
        [MSGAttribute("Cut")]
        IDCMD_CLIPBOARDTARGET_CUT = 51488,
        /// <summary>
        /// The global catch-technics toggle is 53174, in the technics band and not near the catch
        /// commands at 50592 and 50593.
        /// </summary>
        [MSGAttribute("GlobalIsCatchTechnics")]
        IDCMD_TECHNICSTARGETEX_SETGLOBALISCATCHTECH = 53174,
        /// <summary>
        /// Fit, zoom in and zoom out are 51168 to 51170, 32 below the translate-by-drag tool at
        /// 51200.
        /// </summary>
        [MSGAttribute("ZoomOut")]
        IDCMD_VIEWPORTADJUSTTARGET_ZOOMOUT = 51170,
        [MSGAttribute("ZoomIn")]
        IDCMD_VIEWPORTADJUSTTARGET_ZOOMIN = 51169,
        [MSGAttribute("FitWindow")]
        IDCMD_VIEWPORTADJUSTTARGET_FITWINDOW = 51168,
        /// <summary>
        /// Tube configuration is 52608, 32 below tube location at 52640.
        /// </summary>
        [MSGAttribute("SetTubeConfig")]
        IDCMD_TUBETARGET_TUBESETTING = 52608,
        /// <summary>
        /// The 3D view commands use 53248 to 53263 and 53271 to 53272.
        /// </summary>
        [MSGAttribute("WireFrame")]
        IDCMD_3DVIEWTARGET_WIREFRAME = 53263,
        [MSGAttribute("HollowFill")]
        IDCMD_3DVIEWTARGET_HOLLOWFILL = 53262,
        [MSGAttribute("HollowNull")]
        IDCMD_3DVIEWTARGET_HOLLOWNULL = 53261,
        /// <summary>
        /// The label "Fitt3DView" is on BESTVIEW at 53260. "Best3DView" is on DEFAULTVIEW at 53253,
        /// and "Fit3DView" is on FIT3DVIEWDLG at 53249, so the label words and member names do not
        /// line up.
        /// </summary>
        [MSGAttribute("Fitt3DView")]
        IDCMD_3DVIEWTARGET_BESTVIEW = 53260,
        [MSGAttribute("Best3DView")]
        IDCMD_3DVIEWTARGET_DEFAULTVIEW = 53253,
        [MSGAttribute("Set3DBottomView")]
        IDCMD_3DVIEWTARGET_BOTTOMVIEW = 53259,
        [MSGAttribute("Set3DTopView")]
        IDCMD_3DVIEWTARGET_TOPVIEW = 53258,
        [MSGAttribute("Set3DRightView")]
        IDCMD_3DVIEWTARGET_RIGHTVIEW = 53257,
        [MSGAttribute("Set3DLeftView")]
        IDCMD_3DVIEWTARGET_LEFTVIEW = 53256,
        [MSGAttribute("SetBack3DView")]
        IDCMD_3DVIEWTARGET_BACKVIEW = 53255,
        [MSGAttribute("SetFront3DView")]
        IDCMD_3DVIEWTARGET_FRONTVIEW = 53254,
        [MSGAttribute("Select3DCad")]
        IDCMD_3DVIEWTARGET_SELECTCAD = 53252,
        [MSGAttribute("Zoom3DByRect")]
        IDCMD_3DVIEWTARGET_ZOOMBYRECT = 53251,
        [MSGAttribute("Translate3DView")]
        IDCMD_3DVIEWTARGET_TRANSLATE = 53250,
        [MSGAttribute("ShowNestAdobeFront")]
        IDCMD_3DVIEWTARGET_SHOWNESTADOBEFRONT = 53272,
        [MSGAttribute("Show3DNormal")]
        IDCMD_3DVIEWTARGET_SHOW3DNORMAL = 53271,
        [MSGAttribute("Fit3DView")]
        IDCMD_3DVIEWTARGET_FIT3DVIEWDLG = 53249,
        [MSGAttribute("Show3DView")]
        IDCMD_3DVIEWTARGET_SHOW3DVIEWDLG = 53248,
        /// <summary>
        /// Set and clear technics interval are 54592 and 54593.
        /// </summary>
        [MSGAttribute("ClearTechnicsInterval")]
        IDCMD_INTERVALTECHNICSTARGET_CLEARINTERVAL = 54593,
        [MSGAttribute("SetTechnicsInterval")]
        IDCMD_INTERVALTECHNICSTARGET_SETINTERVAL = 54592,
        [MSGAttribute("EditExtendCut")]
        IDCMD_BCEXTENDCUTTARGET_EDITEXTENDCUT = 54336,
        /// <summary>
        /// Clearing all technics is 53165, in the technics band at 53120 to 53176.
        /// </summary>
        [MSGAttribute("ClearAllTechnics")]
        IDCMD_TECHNICSTARGET_CLEARALLTECHNICS = 53165,
        /// <summary>
        /// The bevel commands use 54432 to 54451. Detail at 54435 and the interval clear at 54444
        /// sit among the show and compensation commands.
        /// </summary>
        [MSGAttribute("BevelDetails")]
        IDCMD_TECHNICSTARGETEX_BEVEL_DETAIL = 54435,
        [MSGAttribute("ClearIntervalBevel")]
        IDCMD_TECHNICSTARGETEX_BEVEL_CLEARINTERVAL = 54444,
        [MSGAttribute("Display3DView")]
        IDCMD_TECHNICSTARGETEX_BEVEL_DISPLAY3D = 54443,
        [MSGAttribute("ClearBevelCrcCompensation")]
        IDCMD_TECHNICSTARGETEX_CLEAR_BEVELCRCCOMPENSATION = 54442,
        [MSGAttribute("BevelCrcCompensation")]
        IDCMD_TECHNICSTARGETEX_BEVEL_CRC_COMPENSATION = 54441,
        [MSGAttribute("ClearBevelAngleCompensation")]
        IDCMD_TECHNICSTARGETEX_CLEARBEVELCOMPENSATION = 54440,
        [MSGAttribute("BevelAngleCompensation")]
        IDCMD_TECHNICSTARGETEX_BEVEL_ANGLE_COMPENSATION = 54439,
        /// <summary>
        /// The label says "Volley" for the BEVELCUTOFFLINE member at 54450, and its clear is 54451.
        /// The plain cutoff-line commands are in the 5316x run.
        /// </summary>
        [MSGAttribute("VolleyCutoffLine")]
        IDCMD_TECHNICSTARGETEX_BEVELCUTOFFLINE = 54450,
        /// <summary>
        /// The cutoff-line set, extend and clear commands are 53166 to 53168.
        /// </summary>
        [MSGAttribute("SetCutoffLineExtend")]
        IDCMD_TECHNICSTARGETEX_CUTOFFLINE_SET_EXTEND = 53168,
        [MSGAttribute("ClearVolleyCutoffLine")]
        IDCMD_TECHNICSTARGETEX_VOLLEYCLEARCUTOFFLINE = 54451,
        [MSGAttribute("ClearCutoffLine")]
        IDCMD_TECHNICSTARGETEX_CLEARCUTOFFLINE = 53167,
        [MSGAttribute("CutoffLine")]
        IDCMD_TECHNICSTARGETEX_CUTOFFLINE = 53166,
        /// <summary>
        /// The weld commands run from 53156 to 53159: weld, weld selected, weld all and clear.
        /// </summary>
        [MSGAttribute("ClearWeld")]
        IDCMD_TECHNICSTARGET_CLEARWELD = 53159,
        [MSGAttribute("SetWeldAll")]
        IDCMD_TECHNICSTARGET_WELD_ALLCAD = 53158,
        [MSGAttribute("SetWeldSelect")]
        IDCMD_TECHNICSTARGET_WELD_SELECT = 53157,
        [MSGAttribute("SetWeld")]
        IDCMD_TECHNICSTARGET_WELD = 53156,
        /// <summary>
        /// Counterbore and its clear are 53169 and 53170.
        /// </summary>
        [MSGAttribute("ClearCounterbore")]
        IDCMD_TECHNICSTARGETEX_CLEARCOUNTERBORE = 53170,
        [MSGAttribute("Counterbore")]
        IDCMD_TECHNICSTARGETEX_COUNTERBORE = 53169,
        [MSGAttribute("BevelGlobalSetting")]
        IDCMD_TECHNICSTARGETEX_BEVEL_GLOBAL_SETTING = 54449,
        [MSGAttribute("BevelShowTestData")]
        IDCMD_TECHNICSTARGETEX_BEVEL_SHOW_TESTDATA = 54448,
        [MSGAttribute("BevelSimpleShow")]
        IDCMD_TECHNICSTARGETEX_BEVEL_SIMPLESHOW = 54447,
        [MSGAttribute("BevelShowVector")]
        IDCMD_TECHNICSTARGETEX_BEVEL_SHOW_VECTOR = 54446,
        [MSGAttribute("BevelShowDown")]
        IDCMD_TECHNICSTARGETEX_BEVEL_SHOW_DOWN = 54437,
        [MSGAttribute("BevelShowUp")]
        IDCMD_TECHNICSTARGETEX_BEVEL_SHOW_UP = 54436,
        [MSGAttribute("ClearBevel")]
        IDCMD_TECHNICSTARGETEX_CLEARBEVEL = 54432,
        [MSGAttribute("ManualBevelSingle")]
        IDCMD_TECHNICSTARGETEX_BEVEL_MANUALSET_SINGLE = 54438,
        [MSGAttribute("ManualBevel")]
        IDCMD_TECHNICSTARGETEX_BEVEL_MANUALSET = 54434,
        [MSGAttribute("Bevel")]
        IDCMD_TECHNICSTARGETEX_BEVEL = 54433,
        /// <summary>
        /// The label "OverArrisJiggle" is on 53144. The TM get and set over-arris judge messages,
        /// with TargetId 106, are separate values.
        /// </summary>
        [MSGAttribute("OverArrisJiggle")]
        IDCMD_TECHNICSTARGET_OVERARRISJIGGLE = 53144,
        [MSGAttribute("ShowMicroConnectMark")]
        IDCMD_TECHNICSTARGETEX_SHOWMICROCONNECTMARK = 53160,
        [MSGAttribute("ShowStartPoint")]
        IDCMD_TECHNICSTARGET_SHOWSTARTPOINT = 53146,
        [MSGAttribute("CheckLeadLine")]
        IDCMD_TECHNICSTARGETEX_LEADLINECHECK = 53152,
        /// <summary>
        /// The seal options are 53132 to 53134: none, gap, over.
        /// </summary>
        [MSGAttribute("SealOver")]
        IDCMD_TECHNICSTARGET_SEALOVER = 53134,
        [MSGAttribute("SealGap")]
        IDCMD_TECHNICSTARGET_SEALGAP = 53133,
        [MSGAttribute("SealNone")]
        IDCMD_TECHNICSTARGET_SEALNONE = 53132,
        /// <summary>
        /// The lead-line commands use 53129 to 53131 and 53161 to 53163. Clear, 53130, sits below
        /// set-start, 53131.
        /// </summary>
        [MSGAttribute("ClearLeadLine")]
        IDCMD_TECHNICSTARGET_CLEARLEADLINE = 53130,
        [MSGAttribute("SetLeadLineStart")]
        IDCMD_TECHNICSTARGET_SETLEADLINESTART = 53131,
        [MSGAttribute("ClearTruncateEdit")]
        IDCMD_TECHNICSTARGET_CLEARTRUNCATEEDIT = 53163,
        [MSGAttribute("SetTruncateEditOneKeyCut")]
        IDCMD_TECHNICSTARGET_TRUNCATEEDITONEKEYCUT = 53162,
        [MSGAttribute("SetTruncateEditLeadLine")]
        IDCMD_TECHNICSTARGET_TRUNCATEEDITLEADLINE = 53161,
        [MSGAttribute("SetLeadLine")]
        IDCMD_TECHNICSTARGET_LEADLINE = 53129,
        [MSGAttribute("ClearHole")]
        IDCMD_TECHNICSTARGET_CLEARHOLE = 53151,
        [MSGAttribute("Hole")]
        IDCMD_TECHNICSTARGET_HOLE = 53150,
        /// <summary>
        /// The scan-cut commands are 53120 to 53126. The lowest, ScanLine at 53120, opens the
        /// technics band.
        /// </summary>
        [MSGAttribute("CancelScan")]
        IDCMD_TECHNICSTARGET_CLEARSCANCUT = 53126,
        [MSGAttribute("ScanRing")]
        IDCMD_TECHNICSTARGET_RINGSCANCUT = 53125,
        [MSGAttribute("ScanSector")]
        IDCMD_TECHNICSTARGET_SECTORSCANCUT = 53124,
        [MSGAttribute("ScanRunway")]
        IDCMD_TECHNICSTARGET_RUNWAYSCANCUT = 53123,
        [MSGAttribute("ScanLED")]
        IDCMD_TECHNICSTARGET_LEDONTEXTSCANCUT = 53122,
        [MSGAttribute("ScanArc")]
        IDCMD_TECHNICSTARGET_ARCSCANCUT = 53121,
        [MSGAttribute("ScanLine")]
        IDCMD_TECHNICSTARGET_LINESCANCUT = 53120,
        [MSGAttribute("ClearInnerCompensation")]
        IDCMD_TECHNICSTARGET_CLEARINNERCOMPENSATION = 53155,
        /// <summary>
        /// Clearing a single technic is 54400, outside the 5312x to 5317x technics band.
        /// </summary>
        [MSGAttribute("ClearSingleTechnic")]
        IDCMD_TECHNICSTARGET_CLEARSINGLETECHNIC = 54400,
        /// <summary>
        /// The CRC set and clear are 53127 and 53128. The bridge-cutter CRC clear at 53172 and the
        /// bevel CRC pair at 54441 and 54442 are separate commands.
        /// </summary>
        [MSGAttribute("ClearCrc")]
        IDCMD_TECHNICSTARGET_CLEARCRC = 53128,
        [MSGAttribute("SetCrc")]
        IDCMD_TECHNICSTARGET_CRC = 53127,
        /// <summary>
        /// Ring cut is 53143 and its clear is 53145, with over-arris jiggle at 53144 between them.
        /// </summary>
        [MSGAttribute("ClearRingCut")]
        IDCMD_TECHNICSTARGET_CLEARRINGCUT = 53145,
        [MSGAttribute("RingCut")]
        IDCMD_TECHNICSTARGET_RINGCUT = 53143,
        [MSGAttribute("ClearCornerChop")]
        IDCMD_TECHNICSTARGET_CLEARCORNERCHOP = 53142,
        [MSGAttribute("CornerChop")]
        IDCMD_TECHNICSTARGET_CORNERCHOP = 53141,
        [MSGAttribute("ClearChop")]
        IDCMD_TECHNICSTARGET_CLEARCHOP = 53140,
        [MSGAttribute("Chop")]
        IDCMD_TECHNICSTARGET_CHOP = 53139,
        /// <summary>
        /// The micro-connect commands use 53135 and 53136 with the dialog variants at 53164, 53171
        /// and 53173. The micro-joint label "ManualMicroJoint" names MANUALMICROCONNECTDLG.
        /// </summary>
        [MSGAttribute("ClearMicroConnect")]
        IDCMD_TECHNICSTARGET_CLEARMICROCONNECT = 53136,
        [MSGAttribute("AddMicroConnectByLine")]
        IDCMD_TECHNICSTARGETEX_ADDMICROCONNECTBYLINE = 53173,
        [MSGAttribute("ManualMicroJoint")]
        IDCMD_TECHNICSTARGETEX_MANUALMICROCONNECTDLG = 53164,
        [MSGAttribute("AdobeEdgeMicroConnect")]
        IDCMD_TECHNICSTARGETEX_ADOBEEDGEMICROCONNECTDLG = 53171,
        [MSGAttribute("MicroConnect")]
        IDCMD_TECHNICSTARGET_MICROCONNECT = 53135,
        /// <summary>
        /// Cool spot and its clear are 53137 and 53138.
        /// </summary>
        [MSGAttribute("ClearCoolSpot")]
        IDCMD_TECHNICSTARGET_CLEARCOOLSPOT = 53138,
        [MSGAttribute("CoolSpot")]
        IDCMD_TECHNICSTARGET_COOLSPOT = 53137,
        [MSGAttribute("TransToCircle")]
        IDCMD_TRANSTOCIRCLETARGET_TRANSTOCIRCLE = 52800,
        [MSGAttribute("TranslateText")]
        IDCMD_TRANSLATETEXTTARGET_TRANSLATETEXT = 51776,
        [MSGAttribute("CurveMeasure")]
        IDCMD_CURVEMEASURETARGET_CURVEMEASURE = 51360,
        /// <summary>
        /// The break commands are 51456 to 51458. Their member names use ADDBRIDGE, while the
        /// labels say Break, QBreak and TruncateBreak.
        /// </summary>
        [MSGAttribute("TruncateBreak")]
        IDCMD_ADDBRIDGE_TRUNCATEADDBRIDGE = 51458,
        [MSGAttribute("QBreak")]
        IDCMD_ADDBRIDGE_CURVEDIVISION = 51457,
        [MSGAttribute("Break")]
        IDCMD_ADDBRIDGE_ADDBRIDGE = 51456,
        [MSGAttribute("Trim")]
        IDCMD_TRIMTARGET_TRIM = 53472,
        /// <summary>
        /// The co-edge commands are 52704 to 52708. The no-dialog variant is 52705, just above the
        /// base command at 52704.
        /// </summary>
        [MSGAttribute("CoEdgeWithoutDlg")]
        IDCMD_COEDGE_ONCOEDGENODLG = 52705,
        [MSGAttribute("PartCoEdge")]
        IDCMD_COEDGE_PARTCOEDGE = 52708,
        [MSGAttribute("TubeCoEdge")]
        IDCMD_COEDGE_TUBECOEDGE = 52707,
        [MSGAttribute("PlaneCoEdge")]
        IDCMD_COEDGE_PLANEPARTCOEDGE = 52706,
        [MSGAttribute("CoEdge")]
        IDCMD_COEDGE_ONCOEDGE = 52704,
        [MSGAttribute("DoorClipGuide")]
        IDCMD_DOORCLIPGUIDETARGET_ONGUIDE = 54784,
        /// <summary>
        /// The label "Combine" is on the JOINTARGET command at 51424.
        /// </summary>
        [MSGAttribute("Combine")]
        IDCMD_JOINTARGET_ONJOIN = 51424,
        /// <summary>
        /// The group commands are 50400 to 50405. The part auto-group member name spells ATUO.
        /// </summary>
        [MSGAttribute("PartAutoGroup")]
        IDCMD_GROUPTARGET_PART_ATUO_GROUP = 50402,
        [MSGAttribute("DecomposeGroup")]
        IDCMD_GROUPTARGET_DECOMPOSEGROUP = 50405,
        [MSGAttribute("BreakPartsGroup")]
        IDCMD_GROUPTARGET_BREAKPARTSGROUP = 50404,
        [MSGAttribute("PartsGroup")]
        IDCMD_GROUPTARGET_PARTSGROUP = 50403,
        [MSGAttribute("BreakGroup")]
        IDCMD_GROUPTARGET_BREAKGROUP = 50401,
        [MSGAttribute("Group")]
        IDCMD_GROUPTARGET_GROUP = 50400,
        /// <summary>
        /// The rotate commands are 50368 to 50371. Each member name ends in _TRANSLATE although the
        /// labels say Rotate.
        /// </summary>
        [MSGAttribute("Rotate180")]
        IDCMD_ROTATE180TARGET_TRANSLATE = 50371,
        [MSGAttribute("RotateCW90")]
        IDCMD_ROTATECW90TARGET_TRANSLATE = 50370,
        [MSGAttribute("RotateCCW90")]
        IDCMD_ROTATECCW90TARGET_TRANSLATE = 50369,
        [MSGAttribute("Rotate")]
        IDCMD_ROTATETARGET_TRANSLATE = 50368,
        /// <summary>
        /// The translate tool is 50336, and the forbid-quick-drag toggle is 50337.
        /// </summary>
        [MSGAttribute("ForbidQuickDrag")]
        IDCMD_TRANSLATETARGET_FORBIDDENMOUSETRANSLATE = 50337,
        [MSGAttribute("Translate")]
        IDCMD_TRANSLATETARGET_TRANSLATE = 50336,
        /// <summary>
        /// Catch option is 50592 and the catch switch is 50593, so the option is the lower value.
        /// </summary>
        [MSGAttribute("CatchOption")]
        IDCMD_CATCHTARGET_OPTION = 50592,
        [MSGAttribute("Catch")]
        IDCMD_CATCHTARGET_SWITCH = 50593,
        [MSGAttribute("DrawArc")]
        IDCMD_DRAWARCTARGET_DRAWARC = 50688,
        [MSGAttribute("DrawArcBy3Point")]
        IDCMD_DRAWARCBY3POINTTARGET_DRAWARC = 50720,
        /// <summary>
        /// The ruler and axis commands are 50624 to 50626. The axis pair uses the TECHNICSTARGETEX
        /// prefix although it shares the band with COORMANAGETARGET.
        /// </summary>
        [MSGAttribute("ShowAxisDir")]
        IDCMD_TECHNICSTARGETEX_SHOWAXISDIR = 50626,
        [MSGAttribute("ShowAxis")]
        IDCMD_TECHNICSTARGETEX_SHOWAXIS = 50625,
        [MSGAttribute("ShowRuler")]
        IDCMD_COORMANAGETARGET_SHOWRULER = 50624,
        /// <summary>
        /// The label "AlientBevel" and the name ALIENTBEVELTARGET are spelled alike, at 54529.
        /// </summary>
        [MSGAttribute("AlientBevel")]
        IDCMD_ALIENTBEVELTARGET_ENTER = 54529,
        /// <summary>
        /// The text-edit commands are the largest IDCMD group with a TargetId: all twelve carry 99,
        /// at 53346 to 53357.
        /// </summary>
        [MSGAttribute("EditAllTextInAllPart")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_ALL_PART = 53357,
        [MSGAttribute("EditAllTextInSelectedPart")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_SELECTED_PART = 53356,
        [MSGAttribute("EditAllTextInCurrentPart")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_CURRENT_PART = 53355,
        [MSGAttribute("EditAllTextInCurrentNestResult")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_CURRENT_NEST_RESULT = 53354,
        [MSGAttribute("EditAllTextInSelectedNestResult")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_SELECT_NEST_RESULT = 53353,
        [MSGAttribute("EditAllTextInAllNestResult")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_ALL_NEST_RESULT = 53352,
        [MSGAttribute("EditSelectedTextInCoEdgeGroup")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_SELECT_TEXT_IN_COEDGE_GROUP = 53351,
        [MSGAttribute("EditAllTextInCoEdgeGroup")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_COEDGE_GROUP = 53350,
        [MSGAttribute("EditSelectedTextInPart")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_SELECT_TEXT_IN_PART = 53349,
        [MSGAttribute("EditAllTextInPart")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_PART = 53348,
        /// <summary>
        /// In the base-zone pair, the selected-text command holds the lower value, 53346, and
        /// edit-all holds 53347. In the part and co-edge pairs above, edit-all has the lower value.
        /// </summary>
        [MSGAttribute("EditSelectedTextInBaseZone")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_SELECT_TEXT_IN_BASEZONE = 53346,
        [MSGAttribute("EditAllTextInBaseZone")]
        [TargetId(99)]
        IDCMD_TEXTEDITTARGET_EDIT_ALL_TEXT_IN_BASEZONE = 53347,
        /// <summary>
        /// The property command, 50001, is the lowest IDCMD value in the enum.
        /// </summary>
        [MSGAttribute("Property")]
        IDCMD_PROPERTY_SHOW = 50001,
        /// <summary>
        /// The import-file commands use 51584 to 51593. The plane-specific imports at 51591 to
        /// 51593 sit above the tube imports at 51586 to 51590.
        /// </summary>
        [MSGAttribute("TubeImportDXF")]
        IDCMD_IMPORTFILETARGET_IMPORT_DXF = 51590,
        [MSGAttribute("TubeImportIGS")]
        IDCMD_IMPORTFILETARGET_IMPORT_IGS = 51589,
        [MSGAttribute("TubeInsertPart")]
        IDCMD_IMPORTFILETARGET_INSERT_PART = 51588,
        [MSGAttribute("TubeInsertDXF")]
        IDCMD_IMPORTFILETARGET_INSERT_DXF = 51587,
        [MSGAttribute("TubeInsertIGS")]
        IDCMD_IMPORTFILETARGET_INSERT_IGS = 51586,
        [MSGAttribute("InsertFile")]
        IDCMD_IMPORTFILETARGET_INSERT = 51585,
        [MSGAttribute("ImportFilePLT")]
        IDCMD_IMPORTFILETARGET_IMPORT_PLT_PLANE = 51593,
        [MSGAttribute("ImportFileDXF")]
        IDCMD_IMPORTFILETARGET_IMPORT_DXF_PLANE = 51592,
        [MSGAttribute("ImportFileG")]
        IDCMD_IMPORTFILETARGET_IMPORT_G_PLANE = 51591,
        [MSGAttribute("ImportFile")]
        IDCMD_IMPORTFILETARGET_IMPORT = 51584,
        /// <summary>
        /// These delete commands, 51526 to 51536, continue the family declared earlier. The
        /// trim-self-intersection label belongs to DELETEINTERSECTING at 51536.
        /// </summary>
        [MSGAttribute("TrimSelfIntersection")]
        IDCMD_DELETETARGET_DELETEINTERSECTING = 51536,
        [MSGAttribute("DeleteShorties")]
        IDCMD_DELETETARGET_DELETESHORTIES = 51535,
        [MSGAttribute("DeletePolylineEx")]
        IDCMD_DELETETARGET_DELETEPOLYLINEEX = 51534,
        [MSGAttribute("DeleteRefline")]
        IDCMD_DELETETARGET_DELETEREFLINE = 51533,
        [MSGAttribute("DeleteGroup")]
        IDCMD_DELETETARGET_DELETEGROUP = 51532,
        [MSGAttribute("DeleteStar")]
        IDCMD_DELETETARGET_DELETESTAR = 51531,
        [MSGAttribute("DeleteText")]
        IDCMD_DELETETARGET_DELETETEXT = 51530,
        [MSGAttribute("DeleteRectangle")]
        IDCMD_DELETETARGET_DELETERECTANGLE = 51529,
        [MSGAttribute("DeletePolygon")]
        IDCMD_DELETETARGET_DELETEPOLYGON = 51528,
        [MSGAttribute("DeleteEllipseArc")]
        IDCMD_DELETETARGET_DELETEELLIPSEARC = 51527,
        [MSGAttribute("DeleteEllipse")]
        IDCMD_DELETETARGET_DELETELLIPSE = 51526,
        /// <summary>
        /// TM_ANIMATIONSPEED joins the track members on TargetId 100, though its value, 32955, is
        /// well above theirs.
        /// </summary>
        [MSGAttribute("SimulationSpeed")]
        [TargetId(100)]
        TM_ANIMATIONSPEED = 32955,
        /// <summary>
        /// The four roll-truncate-line members take TargetId 69 at 33167 to 33170. Add, 33168, is
        /// declared last.
        /// </summary>
        [MSGAttribute("IsSameRollTruncateLine")]
        [TargetId(69)]
        TM_NESTTARGET_ISSAMEROLLTRUNCATELINE = 33170,
        [MSGAttribute("GetRollTruncateLineRect")]
        [TargetId(69)]
        TM_NESTTARGET_GETROLLTRUNCATELINERECT = 33169,
        [MSGAttribute("GetRollTruncateLine")]
        [TargetId(69)]
        TM_NESTTARGET_GETROLLTRUNCATELINE = 33167,
        [MSGAttribute("AddRollTruncateLineParam")]
        [TargetId(69)]
        TM_NESTTARGET_ONADDROLLTRUNCATELINEPARAM = 33168,
        [MSGAttribute("ClearHomeDecoBevel")]
        IDCMD_HOMEDECOBEVELTARGET_CLEARBEVEL = 53888,
        /// <summary>
        /// The bevel layer commands are 54564 plus the index, but the labels count from one. For
        /// example, SETBEVELLAYER7 is 54564 + 7 = 54571 and is labelled "BevelSetLayer8".
        /// </summary>
        [MSGAttribute("BevelSetLayer8")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELLAYER7 = 54571,
        [MSGAttribute("BevelSetLayer7")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELLAYER6 = 54570,
        [MSGAttribute("BevelSetLayer6")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELLAYER5 = 54569,
        [MSGAttribute("BevelSetLayer5")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELLAYER4 = 54568,
        [MSGAttribute("BevelSetLayer4")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELLAYER3 = 54567,
        [MSGAttribute("BevelSetLayer3")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELLAYER2 = 54566,
        [MSGAttribute("BevelSetLayer2")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELLAYER1 = 54565,
        [MSGAttribute("BevelSetLayer1")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELLAYER0 = 54564,
        /// <summary>
        /// The active layer setting is 54572, just above the eight layer commands.
        /// </summary>
        [MSGAttribute("BevelSetLayerActive")]
        IDCMD_BEVELCUTOFFLINETARGET_ACTIVELAYSETTING = 54572,
        /// <summary>
        /// The bevel cutoff-line commands are 54560 to 54563. Their labels add "Bevel" to the names
        /// used for the technics cutoff commands.
        /// </summary>
        [MSGAttribute("BevelClearVolleyCutoffLine")]
        IDCMD_BEVELCUTOFFLINETARGET_DELETEBEVELCUTOFFLINE = 54563,
        [MSGAttribute("BevelClearCutoffLine")]
        IDCMD_BEVELCUTOFFLINETARGET_DELETECUTOFFLINE = 54562,
        [MSGAttribute("BevelVolleyCutoffLine")]
        IDCMD_BEVELCUTOFFLINETARGET_SETBEVELCUTOFFLINE = 54561,
        [MSGAttribute("BevelCutoffLine")]
        IDCMD_BEVELCUTOFFLINETARGET_SETCUTOFFLINE = 54560,
        /// <summary>
        /// The chamfer commands are 51552 and 51554 to 51557, declared from the parameter setting
        /// downward.
        /// </summary>
        [MSGAttribute("SetChamferParam")]
        IDCMD_CHAMFERTARGET_SETCHAMFERPARAM = 51557,
        [MSGAttribute("VerticalChamfer")]
        IDCMD_CHAMFERTARGET_VERTICALCHAMFER = 51556,
        [MSGAttribute("LShapeChamfer")]
        IDCMD_CHAMFERTARGET_LSHAPECHAMFER = 51555,
        [MSGAttribute("StraightChamfer")]
        IDCMD_CHAMFERTARGET_STRAIGHTCHAMFER = 51554,
        [MSGAttribute("Chamfer")]
        IDCMD_CHAMFERTARGET_CHAMFER = 51552,
        /// <summary>
        /// The align commands are 50432 to 50440, from left at 50432 to decentral vertical at
        /// 50440.
        /// </summary>
        [MSGAttribute("AlignDecentralV")]
        IDCMD_ALIGNTARGET_ALIGN_DECENTRAL_V = 50440,
        [MSGAttribute("AlignDecentralH")]
        IDCMD_ALIGNTARGET_ALIGN_DECENTRAL_H = 50439,
        [MSGAttribute("AlignMidLineV")]
        IDCMD_ALIGNTARGET_ALIGN_MIDLINE_V = 50438,
        [MSGAttribute("AlignMidLineH")]
        IDCMD_ALIGNTARGET_ALIGN_MIDLINE_H = 50437,
        [MSGAttribute("AlignCenter")]
        IDCMD_ALIGNTARGET_ALIGN_CENTERPOINT = 50436,
        [MSGAttribute("AlignBottom")]
        IDCMD_ALIGNTARGET_ALIGN_BOTTOM = 50435,
        [MSGAttribute("AlignTop")]
        IDCMD_ALIGNTARGET_ALIGN_TOP = 50434,
        [MSGAttribute("AlignRight")]
        IDCMD_ALIGNTARGET_ALIGN_RIGHT = 50433,
        [MSGAttribute("AlignLeft")]
        IDCMD_ALIGNTARGET_ALIGN_LEFT = 50432,
        /// <summary>
        /// The size commands are 50656 to 50664. The labels "OneHundredInch" and "TwoHundredInch"
        /// belong to SIZE_ONEHUNDRED and SIZE_TWOHUNDRED.
        /// </summary>
        [MSGAttribute("TenTimes")]
        IDCMD_SIZE_TENTIMES = 50664,
        [MSGAttribute("EightTimes")]
        IDCMD_SIZE_EIGHTTIMES = 50663,
        [MSGAttribute("FourTimes")]
        IDCMD_SIZE_FOURTIMES = 50662,
        [MSGAttribute("Twice")]
        IDCMD_SIZE_TWICE = 50661,
        [MSGAttribute("Half")]
        IDCMD_SIZE_HALF = 50660,
        [MSGAttribute("TwoHundredInch")]
        IDCMD_SIZE_TWOHUNDRED = 50659,
        [MSGAttribute("OneHundredInch")]
        IDCMD_SIZE_ONEHUNDRED = 50658,
        [MSGAttribute("ModifySize")]
        IDCMD_SCALETARGET_AUTOSCALE = 50657,
        [MSGAttribute("Scale")]
        IDCMD_SCALETARGET_TRANSLATE = 50656,
        /// <summary>
        /// The polar-axis angle increment is 52064.
        /// </summary>
        [MSGAttribute("PolarAxisIncAngle")]
        IDCMD_CATCHPOLARAXISTARGET_SETINCANGLE = 52064,
        /// <summary>
        /// The intersecting and transversal line commands are 51616 to 51618. The labels spell
        /// "Transveral" as written.
        /// </summary>
        [MSGAttribute("IntersectingLine")]
        IDCMD_INTERSECTINGLINETARGET_INTERSECTINGLINE = 51616,
        [MSGAttribute("TubeTransveral")]
        IDCMD_TRANSVERSALLINETARGET_TRANSVERSALLINE = 51618,
        [MSGAttribute("TubeIntersectingLine")]
        IDCMD_INTERSECTINGLINETARGET_INTERSECTINGLINE_TUBE = 51617,
        /// <summary>
        /// These two OBJECTORDERTARGET commands, 50494 and 50495, carry labels beginning with
        /// "Simulation".
        /// </summary>
        [MSGAttribute("SimulationBack")]
        IDCMD_OBJECTORDERTARGET_BACK = 50495,
        [MSGAttribute("SimulationForward")]
        IDCMD_OBJECTORDERTARGET_FORWARD = 50494,
        /// <summary>
        /// Group set-order is 50466, between auto-set-order without a dialog at 50465 and grid sort
        /// at 50467.
        /// </summary>
        [MSGAttribute("GroupSetOrder")]
        IDCMD_OBJECTORDERTARGET_GROUPSETORDER = 50466,
        [MSGAttribute("AutoSetOrderWithoutDlg")]
        IDCMD_OBJECTORDERTARGET_AUTOSETORDERNODLG = 50465,
        [MSGAttribute("ColorSortDlg")]
        IDCMD_OBJECTORDERTARGET_COLORSORTDLG = 50474,
        [MSGAttribute("AutoSetOrder")]
        IDCMD_OBJECTORDERTARGET_AUTOSETORDER = 50464,
        /// <summary>
        /// The group sort commands sit above the single sorts. TB through MinDis keep a fixed
        /// offset of 15: TBSort 50468 pairs with GroupTBSort 50483, and MinDisSort 50473 with
        /// GroupMinDisSort 50488. Colour, reverse, contour and start do not keep that offset.
        /// </summary>
        [MSGAttribute("GroupAdjustStart")]
        IDCMD_OBJECTORDERTARGET_GROUPADJUSTSTART = 50493,
        [MSGAttribute("GroupOutInnerContour")]
        IDCMD_OBJECTORDERTARGET_GROUPOUTINNERCONTOUR = 50492,
        [MSGAttribute("GroupIdentifyContour")]
        IDCMD_OBJECTORDERTARGET_GROUPIDENTIFYCONTOUR = 50491,
        [MSGAttribute("GroupReverseSort")]
        IDCMD_OBJECTORDERTARGET_GROUPREVERSESORT = 50490,
        [MSGAttribute("GroupColorSort")]
        IDCMD_OBJECTORDERTARGET_GROUPCOLORSORT = 50489,
        [MSGAttribute("GroupGridSort")]
        IDCMD_OBJECTORDERTARGET_GROUPGRIDSORT = 50482,
        [MSGAttribute("GroupMinDisSort")]
        IDCMD_OBJECTORDERTARGET_GROUPMINDISSORT = 50488,
        [MSGAttribute("GroupCenterSort")]
        IDCMD_OBJECTORDERTARGET_GROUPCENTERSORT = 50487,
        [MSGAttribute("GroupRLSort")]
        IDCMD_OBJECTORDERTARGET_GROUPRLSORT = 50486,
        [MSGAttribute("GroupBTSort")]
        IDCMD_OBJECTORDERTARGET_GROUPBTSORT = 50485,
        [MSGAttribute("GroupLRSort")]
        IDCMD_OBJECTORDERTARGET_GROUPLRSORT = 50484,
        [MSGAttribute("GroupTBSort")]
        IDCMD_OBJECTORDERTARGET_GROUPTBSORT = 50483,
        /// <summary>
        /// The single-sort adjust-start is 50481, one below GroupGridSort at 50482.
        /// </summary>
        [MSGAttribute("AdjustStart")]
        IDCMD_OBJECTORDERTARGET_ADJUSTSTART = 50481,
        [MSGAttribute("OutInnerContour")]
        IDCMD_OBJECTORDERTARGET_OUTINNERCONTOUR = 50480,
        [MSGAttribute("IdentifyContour")]
        IDCMD_OBJECTORDERTARGET_IDENTIFYCONTOUR = 50479,
        [MSGAttribute("ReverseSort")]
        IDCMD_OBJECTORDERTARGET_REVERSESORT = 50478,
        [MSGAttribute("GroupSort")]
        IDCMD_OBJECTORDERTARGET_GROUPSORT = 50477,
        [MSGAttribute("SmallFirst")]
        IDCMD_OBJECTORDERTARGET_SMALLFIRST = 50476,
        [MSGAttribute("ColorSort")]
        IDCMD_OBJECTORDERTARGET_COLORSORT = 50475,
        /// <summary>
        /// GridSort is 50467, below TBSort at 50468. Colour sort at 50475 and its dialog at 50474
        /// sit above MinDis.
        /// </summary>
        [MSGAttribute("GridSort")]
        IDCMD_OBJECTORDERTARGET_GRIDSORT = 50467,
        [MSGAttribute("MinDisSort")]
        IDCMD_OBJECTORDERTARGET_MINDISSORT = 50473,
        [MSGAttribute("CenterSort")]
        IDCMD_OBJECTORDERTARGET_CENTERSORT = 50472,
        [MSGAttribute("RLSort")]
        IDCMD_OBJECTORDERTARGET_RLSORT = 50471,
        [MSGAttribute("BTSort")]
        IDCMD_OBJECTORDERTARGET_BTSORT = 50470,
        [MSGAttribute("LRSort")]
        IDCMD_OBJECTORDERTARGET_LRSORT = 50469,
        [MSGAttribute("TBSort")]
        IDCMD_OBJECTORDERTARGET_TBSORT = 50468,
        /// <summary>
        /// The TM band resumes with TargetId 68, which is shared by the import, nest report, zone
        /// count, processed count and intersection-check members below.
        /// </summary>
        [MSGAttribute("GenImportBmp")]
        [TargetId(68)]
        TM_NESTTARGET_GENIMPORTBMP = 33194,
        [MSGAttribute("GlassCutNest")]
        [TargetId(68)]
        TM_NESTTARGET_GLASSCUTNEST = 33193,
        [MSGAttribute("OneKeyImportPartWithOrder")]
        [TargetId(68)]
        TM_ONEKEY_IMPORT_PART_WITH_ORDER = 33162,
        /// <summary>
        /// Checking for a selected profile CAD is the only member with TargetId 124.
        /// </summary>
        [MSGAttribute("ExistsSelectedProfileCad")]
        [TargetId(124)]
        TM_PROFILETARGET_EXISTS_PROFILE_CAD = 33135,
        /// <summary>
        /// TargetId 9 groups the two auto-sort members, 33053 and 32934, the need-sort check and
        /// the order-simulation pair.
        /// </summary>
        [MSGAttribute("AutoSortV2")]
        [TargetId(9)]
        TM_AUTO_SORT_V2 = 33053,
        /// <summary>
        /// The long-nest cutoff is the only member with TargetId 66.
        /// </summary>
        [MSGAttribute("LongNestCutoff")]
        [TargetId(66)]
        TM_LONG_NEST_CUTOFF = 33166,
        /// <summary>
        /// TargetId 114 covers the split-line query and the two double-channel members, 33048 to
        /// 33050.
        /// </summary>
        [MSGAttribute("GetSplitLineY")]
        [TargetId(114)]
        TM_GETSPLITLINE_Y = 33050,
        [MSGAttribute("EnableIntersectionCheck")]
        [TargetId(68)]
        TM_ENABLE_INTERSECTIONCHECK = 33150,
        [MSGAttribute("IntersectionCheck")]
        [TargetId(68)]
        TM_INTERSECTIONCHECK = 33146,
        /// <summary>
        /// Inserting to a buffer and importing wood DXF parts both take TargetId 44, like the other
        /// import members.
        /// </summary>
        [MSGAttribute("InsertFileToBuffer")]
        [TargetId(44)]
        TM_INSERT_FILE_TO_BUFFER = 33082,
        [MSGAttribute("ImportFromDxfWood")]
        [TargetId(44)]
        TM_IMPORTFILETARGET_IMPORT_DXF_WOOD_PART = 33013,
        [MSGAttribute("ImportFromXml")]
        [TargetId(68)]
        TM_IMPORTFROMXML = 32965,
        /// <summary>
        /// Adding and deleting cutoff lines take TargetId 93, at 33069 and 33070. The delete member
        /// is declared first.
        /// </summary>
        [MSGAttribute("DelCutoffLine")]
        [TargetId(93)]
        TM_DEL_CUTOFFLINE = 33070,
        [MSGAttribute("AddCutoffLine")]
        [TargetId(93)]
        TM_ADD_CUTOFFLINE = 33069,
        /// <summary>
        /// Export with path and set-current-CAD take TargetId 68, at 32964 and 32963.
        /// </summary>
        [MSGAttribute("ExportFileWithPath")]
        [TargetId(68)]
        TM_EXPORTFILEWITHPATH = 32964,
        [MSGAttribute("SetCurrentCAD")]
        [TargetId(68)]
        TM_SETCURRENTCAD = 32963,
        [MSGAttribute("RenderByChannel")]
        [TargetId(114)]
        TM_DOUBLECHANNEL_RENDER = 33049,
        [MSGAttribute("DoubleChannel")]
        [TargetId(114)]
        TM_DOUBLECHANNEL = 33048,
        /// <summary>
        /// TargetId 110 groups the label template, preview, state and source-data members, 32987 to
        /// 33000.
        /// </summary>
        [MSGAttribute("GetExtensionList")]
        [TargetId(110)]
        TM_LABEL_GETEXTENSIONLIST = 33000,
        [MSGAttribute("GetLabelSourceData")]
        [TargetId(110)]
        TM_LABEL_GETSOURCEDATA = 32999,
        [MSGAttribute("SetLabelTemplate")]
        [TargetId(110)]
        TM_LABEL_SET_TEMPLATE = 32993,
        [MSGAttribute("GetLabelTemplateList")]
        [TargetId(110)]
        TM_LABEL_GET_TEMPLATELIST = 32992,
        [MSGAttribute("GetLabelSystemState")]
        [TargetId(110)]
        TM_LABEL_GET_SYSTEM_STATE = 32991,
        [MSGAttribute("SetLabelSystemState")]
        [TargetId(110)]
        TM_LABEL_SET_SYSTEM_STATE = 32990,
        [MSGAttribute("GenerateLabelPreview")]
        [TargetId(110)]
        TM_LABEL_GENERATE_PREVIEW = 32989,
        [MSGAttribute("DeleteLabelTemplate")]
        [TargetId(110)]
        TM_LABEL_DELETE_TEMPLATE = 32988,
        [MSGAttribute("ImportLabelTemplate")]
        [TargetId(110)]
        TM_LABEL_IMPORT_TEMPLATE = 32987,
        /// <summary>
        /// The request-message and online-mode members share TargetId 151 with the log and
        /// editor-state members.
        /// </summary>
        [MSGAttribute("RequestMessage")]
        [TargetId(151)]
        TM_REQUEST_MESSAGE = 33004,
        [MSGAttribute("SwitchOnlineMode")]
        [TargetId(151)]
        TM_SWITCH_ONLINE_MODE = 32961,
        /// <summary>
        /// The order-simulation draw and index members are 32986 and 32985, both with TargetId 9.
        /// </summary>
        [MSGAttribute("DrawOrderSimulation")]
        [TargetId(9)]
        TM_DRAWORDERSIMULATION = 32986,
        [MSGAttribute("GetOrderSimulationIndex")]
        [TargetId(9)]
        TM_GET_SIMULATIONINDEX = 32985,
        /// <summary>
        /// Import unit set and get are 33063 and 33062, with TargetId 44.
        /// </summary>
        [MSGAttribute("SetImportUnit")]
        [TargetId(44)]
        TM_SETIMPORTUNIT = 33063,
        [MSGAttribute("GetImportUnit")]
        [TargetId(44)]
        TM_GETIMPORTUNIT = 33062,
        /// <summary>
        /// Line colour set and get are 33052 and 33051, with TargetId 92.
        /// </summary>
        [MSGAttribute("SetLineColors")]
        [TargetId(92)]
        TM_SETLINECOLOR = 33052,
        [MSGAttribute("GetLineColors")]
        [TargetId(92)]
        TM_GETLINECOLOR = 33051,
        [MSGAttribute("ImportAdobeFile")]
        [TargetId(68)]
        TM_IMPORT_PLATE_FILE = 33047,
        [MSGAttribute("SetFileModified")]
        [TargetId(1)]
        TM_SETFILEMODIFIED = 33030,
        /// <summary>
        /// The over-arris judge get and set pair is the only pair with TargetId 106.
        /// </summary>
        [MSGAttribute("GetOverArrisJudge")]
        [TargetId(106)]
        TM_GET_OVERARRISJUDGE = 33028,
        [MSGAttribute("SetOverArrisJudge")]
        [TargetId(106)]
        TM_SET_OVERARRISJUDGE = 33027,
        [MSGAttribute("GetNcexUseLayerParam")]
        [TargetId(1)]
        TM_GET_NCEXUSELAYERPARAM = 33023,
        /// <summary>
        /// The unit-type query has a doubled GET_ in its member name and shares TargetId 93 with
        /// the weld rectangle query at 33025.
        /// </summary>
        [MSGAttribute("GetUnitType")]
        [TargetId(93)]
        TM_GET_GETUNITTYPE = 33010,
        /// <summary>
        /// The label says "GetWeldRECT" while the member name says WELDTECHNICS.
        /// </summary>
        [MSGAttribute("GetWeldRECT")]
        [TargetId(93)]
        TM_GET_WELDTECHNICS = 33025,
        /// <summary>
        /// The edit-state query, 33066, takes TargetId 1. The TM_GETNCEDITORSTATE member at the end
        /// of the enum takes 151.
        /// </summary>
        [MSGAttribute("GetNcEditorEditState")]
        [TargetId(1)]
        TM_GET_NCEDITOREDITSTATE = 33066,
        /// <summary>
        /// The zone CAD size query uses TargetId 69. Most other zone queries use 68, and the
        /// zone-id-by-index query uses 1.
        /// </summary>
        [MSGAttribute("GetZoneCadSize")]
        [TargetId(69)]
        TM_GET_ZONE_CAD_SIZE = 32948,
        [MSGAttribute("GetAdobesListInfo")]
        [TargetId(81)]
        TM_GETADOBESLIST_INFO = 32836,
        /// <summary>
        /// The nest report members take TargetId 68 at 32937 and 32952 to 32954. The bitmap path
        /// query, 32937, is apart from the others.
        /// </summary>
        [MSGAttribute("GetNestReportInfoDetect")]
        [TargetId(68)]
        TM_NEST_REPORT_INFORMATION_DETECT = 32954,
        [MSGAttribute("SetNestReportParam")]
        [TargetId(68)]
        TM_NESTREPORT_PARAMS = 32953,
        [MSGAttribute("GetNestReportInfo")]
        [TargetId(68)]
        TM_NEST_REPORT_INFORMATION = 32952,
        [MSGAttribute("GetNestBmpPath")]
        [TargetId(68)]
        TM_NESTREPORT_GETBMP = 32937,
        /// <summary>
        /// GET_ZONE_ID_BY_INDEX takes TargetId 1, while the zone count just below takes 68, even
        /// though both concern zones.
        /// </summary>
        [MSGAttribute("GetZoneIdByIndex")]
        [TargetId(1)]
        TM_GET_ZONE_ID_BY_INDEX = 32947,
        [MSGAttribute("GetZoneCount")]
        [TargetId(68)]
        TM_GET_ZONE_COUNT = 32946,
        /// <summary>
        /// Import file parameter get and set are 33045 and 33044, with TargetId 44.
        /// </summary>
        [MSGAttribute("GetImportFileParam")]
        [TargetId(44)]
        TM_GET_IMPORT_FILE_PARAM = 33045,
        [MSGAttribute("SetImportFileParam")]
        [TargetId(44)]
        TM_SET_IMPORT_FILE_PARAM = 33044,
        /// <summary>
        /// The base-zone group size and current-zone index queries are 32889 and 32888, with
        /// TargetId 1.
        /// </summary>
        [MSGAttribute("GetBaseZoneCadGroupSize")]
        [TargetId(1)]
        TM_GET_BASEZONEGROUPSIZE = 32889,
        [MSGAttribute("GetCurrentZoneIndex")]
        [TargetId(1)]
        TM_GET_CURRENTZONEINDEX = 32888,
        /// <summary>
        /// The zone list count and processed-count members fill 32942 to 32945 with TargetId 68.
        /// </summary>
        [MSGAttribute("GetZoneListCounts")]
        [TargetId(68)]
        TM_GET_ZONELIST_COUNT = 32945,
        [MSGAttribute("ResetAllProcessedCount")]
        [TargetId(68)]
        TM_RESET_ALL_PROCESSED_COUNT = 32944,
        [MSGAttribute("GetZoneProcessedCount")]
        [TargetId(68)]
        TM_GET_ZONE_PROCESSED_COUNT = 32943,
        [MSGAttribute("SetZoneProcessedCount")]
        [TargetId(68)]
        TM_SET_ZONE_PROCESSED_COUNT = 32942,
        /// <summary>
        /// TM_MIRROR takes TargetId 12 and TM_ROTATE takes 6. These are the only members with those
        /// ids.
        /// </summary>
        [MSGAttribute("MirrorAny")]
        [TargetId(12)]
        TM_MIRROR = 32939,
        [MSGAttribute("RotateAny")]
        [TargetId(6)]
        TM_ROTATE = 32938,
        /// <summary>
        /// The member name spells OPENGLVISION, and its value is the only one with TargetId 96.
        /// </summary>
        [MSGAttribute("Check3DViewOpenGLVersion")]
        [TargetId(96)]
        TM_CHECK_TUBE3DVIEW_OPENGLVISION = 32936,
        [MSGAttribute("AutoSort")]
        [TargetId(9)]
        TM_AUTO_SORT = 32934,
        [MSGAttribute("IsNeedSort")]
        [TargetId(9)]
        TM_IS_NEED_SORT = 32933,
        /// <summary>
        /// The selected-CAD info and layer members use 32866, 32873 and 32874 with TargetId 3.
        /// </summary>
        [MSGAttribute("SetSelectCadInfos")]
        [TargetId(3)]
        TM_SET_SELECTCADINFOS = 32874,
        [MSGAttribute("GetSelectCadInfos")]
        [TargetId(3)]
        TM_GET_SELECTCADINFOS = 32873,
        [MSGAttribute("GetSelectCadLayer")]
        [TargetId(3)]
        TM_GET_SELECTCADLAYER = 32866,
        /// <summary>
        /// Importing plane and part with order takes TargetId 68, at 32930 and 32929. The one-key
        /// variant declared earlier is 33162.
        /// </summary>
        [MSGAttribute("ImportPlaneWithOrder")]
        [TargetId(68)]
        TM_IMPORT_PLANE_WITH_ORDER = 32930,
        [MSGAttribute("ImportPartWithOrder")]
        [TargetId(68)]
        TM_IMPORT_PART_WITH_ORDER = 32929,
        [MSGAttribute("SetCurrentZone")]
        [TargetId(68)]
        TM_SET_CURRENTZONE = 32928,
        [MSGAttribute("SetProcessedPart")]
        [TargetId(68)]
        TM_SET_PROCESSEDPART = 32927,
        [MSGAttribute("SetNestLimit")]
        [TargetId(68)]
        TM_SET_NESTLIMIT = 32925,
        /// <summary>
        /// The technics add, clear and query members share TargetId 92 at 32895 to 32923. The
        /// select and all variants are separate values.
        /// </summary>
        [MSGAttribute("GetTechnicsInfoforAll")]
        [TargetId(92)]
        TM_GET_TECHNICSINFO_ALL = 32923,
        [MSGAttribute("AddMicroJointByLine")]
        [TargetId(92)]
        TM_ADD_MICROCONNECT_BYLINE = 32922,
        [MSGAttribute("AutoAddTechnicsforAll")]
        [TargetId(92)]
        TM_AUTO_ADDTECHNICS_ALL = 32921,
        /// <summary>
        /// The two nearest-point queries are 32918 and 32919, with TargetId 3.
        /// </summary>
        [MSGAttribute("GetNearestPointInfoByPoint")]
        [TargetId(3)]
        TM_GETNEARESTPOINTINFOBYPOINT = 32919,
        [MSGAttribute("GetNearestPointInfo")]
        [TargetId(3)]
        TM_GETNEARESTPOINTINFO = 32918,
        [MSGAttribute("GetTechnicsInfoforSelect")]
        [TargetId(92)]
        TM_GET_TECHNICSINFO_SELECT = 32903,
        [MSGAttribute("ClearTechnics")]
        [TargetId(92)]
        TM_CLEAR_TECHNICS = 32900,
        [MSGAttribute("ManualAddTechnics")]
        [TargetId(92)]
        TM_MANUAL_ADDTECHNICS = 32899,
        [MSGAttribute("AutoAddCrcBySideforAll")]
        [TargetId(92)]
        TM_AUTO_ADDCRC_BYSIDE_ALL = 32898,
        [MSGAttribute("AutoAddCrcBySideforSelect")]
        [TargetId(92)]
        TM_AUTO_ADDCRC_BYSIDE_SELECT = 32897,
        [MSGAttribute("AutoAddTechnicsforSelect")]
        [TargetId(92)]
        TM_AUTO_ADDTECHNICS_SELECT = 32895,
        /// <summary>
        /// The CCD mark information and draw members share TargetId 71 with the mark-point setters
        /// near the top.
        /// </summary>
        [MSGAttribute("GetCCDMarkInformation")]
        [TargetId(71)]
        TM_GET_CCDMARK_INFORMATION = 32913,
        [MSGAttribute("DrawCCDMarkOnSelected")]
        [TargetId(71)]
        TM_DRAW_CCDMARK_ONSELECTED = 32912,
        /// <summary>
        /// TargetId 47 groups the CNC origin, berth, auto-apply and selected-object members, 32905
        /// to 32911, together with the berth-type query at 32890.
        /// </summary>
        [MSGAttribute("SetCNCOriginOnStart")]
        [TargetId(47)]
        TM_SET_CNCORIGIN_START = 32911,
        [MSGAttribute("SetCNCOrigin")]
        [TargetId(47)]
        TM_SET_CNCORIGIN = 32910,
        [MSGAttribute("SetAutoApplyBP")]
        [TargetId(47)]
        TM_SET_CNCAUTOAPPLYBP = 32909,
        [MSGAttribute("SetMachineSelectedObject")]
        [TargetId(47)]
        TM_SET_CNCMACHINESELECTED = 32908,
        [MSGAttribute("SetCNCBerth")]
        [TargetId(47)]
        TM_SET_CNCBERTH = 32907,
        [MSGAttribute("SetOriginAuto")]
        [TargetId(47)]
        TM_SET_ORIGIN_AUTO = 32906,
        [MSGAttribute("CNCSetBerthOrOrigin")]
        [TargetId(47)]
        TM_SET_BERTH_ORIGIN = 32905,
        /// <summary>
        /// The two synchronized save messages are 32894 and 32893 with TargetId 1. The IDCMD
        /// synchronized save command at 50229 is a different value with no TargetId.
        /// </summary>
        [MSGAttribute("SaveFileSelectSynchronize")]
        [TargetId(1)]
        TM_SAVEFILESELECT_SYNCHRONIZE = 32894,
        [MSGAttribute("SaveFileSynchronize")]
        [TargetId(1)]
        TM_SAVEFILE_SYNCHRONIZE = 32893,
        /// <summary>
        /// The member name spells ADPATIVE, and its value is the only one with TargetId 31.
        /// </summary>
        [MSGAttribute("AdaptiveWindow")]
        [TargetId(31)]
        TM_ADPATIVE_WINDOWS = 32892,
        [MSGAttribute("GetBerthType")]
        [TargetId(47)]
        TM_GET_BERTH_TYPE = 32890,
        /// <summary>
        /// The file title, 32891, is declared after the berth-type query, 32890, which has a
        /// different TargetId.
        /// </summary>
        [MSGAttribute("GetFileTitle")]
        [TargetId(1)]
        TM_GET_FILETITLE = 32891,
        /// <summary>
        /// The recent-files query is 32864, with TargetId 1. The recent-file open commands are
        /// separate IDCMD values from 50208 to 50216.
        /// </summary>
        [MSGAttribute("GetRecentFiles")]
        [TargetId(1)]
        TM_GETRECENTFILES = 32864,
        /// <summary>
        /// The member name spells SELECTECADNUMS, and its TargetId is 3, like the other selection
        /// queries.
        /// </summary>
        [MSGAttribute("GetSelectCadNums")]
        [TargetId(3)]
        TM_GETSELECTECADNUMS = 32863,
        /// <summary>
        /// The editor-state query, 32843, is the last member declared, but its value is not the
        /// highest in the enum.
        /// </summary>
        [MSGAttribute("GetNcEditorState")]
        [TargetId(151)]
        TM_GETNCEDITORSTATE = 32843,
    }
}
