using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using XPTable.Models;
using XPTable.Headers;
using XPTable.Renderers;
using XPTable.Sorting;

namespace FPSLogViewer
{
    /// <summary>
    /// The form implements Observer and adds itself to the observers of the LogViewerMain it
    /// creates. The search, the chart rebuild and every view switch all run through the methods
    /// below on one shared chart, one row list and one graph list.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form, Observer
    {
        /// <summary>
        /// A parameterless delegate type. run uses it to hand Search_Before and Search_After to
        /// Invoke, so those two steps execute on the thread that owns the form while the worker
        /// thread waits for each to return.
        /// </summary>
        public delegate void Dele();

        /// <summary>
        /// This is read from the ini settings before any instance exists. It also caps the split of
        /// each log line in AddLoadLogString.
        /// </summary>
        private static int MAX_COLUMN = IniControl.LoadColumnCount();
        private DateTime m_LogDateTime = new DateTime();
        public GradientHeaderRenderer m_GradientHeaderRenderer;
        public NumberComparer m_NumberComparer;

        /// <summary>
        /// Created once in the constructor. Holding the reference in a field keeps the object
        /// reachable for as long as the form exists.
        /// </summary>
        LogViewerMain m_LogViewerMain;

        /// <summary>
        /// InitializeComponent creates this container and gives it to the ErrorProvider, so
        /// disposing the container in Dispose also releases that provider.
        /// </summary>
        private IContainer components = null;
        private MenuStrip menuStrip1;
        /// <summary>
        /// Each IDS constant is a key passed to LS or Language.LS. The returned string is assigned
        /// to menu text or shown in a message box. Changing a value changes which string those
        /// calls receive.
        /// </summary>
        private const int IDS_NIW_ERR_DB = 1;
        private const int IDS_NIW_ERR_NETWORK = 2;
        private const int IDS_NIW_ADD_ALL = 3;
        private const int IDS_NIW_ADD_EMAIL = 4;
        private const int IDS_NIW_ADD_IPFILTER = 5;
        private const int IDS_NIW_ADD_ITEM_MAIL = 6;
        private const int IDS_NIW_REMOTE_BACKUP = 7;
        private const int IDS_NIW_ADD_SCHEDULE = 8;
        private const int IDS_NIW_ADD_SCHEDULE_BACKUP = 9;
        private const int IDS_NIW_ADD_SELECTED = 10;
        private const int IDS_NIW_ADD_USER = 11;
        private const int IDS_NIW_ADD_USERGROUP = 12;
        private const int IDS_NIW_REMOVE_BACKUPFILE = 13;
        private const int IDS_NIW_ALARMOUT_ACTIVE = 14;
        private const int IDS_NIW_ALLOCATE = 15;
        private const int IDS_NIW_ALREADY_LOGIN = 16;
        private const int IDS_NIW_WRONG_PARAMETER = 17;
        private const int IDS_NIW_WRONG_VALUE = 18;
        private const int IDS_NIW_DELETE_DEVICE = 19;
        private const int IDS_NIW_DELETE_ITEM_AND_INFO = 20;
        private const int IDS_NIW_EXIT1 = 21;
        private const int IDS_NIW_LOGOUT1 = 22;
        private const int IDS_NIW_FAIL_AUTHENTICATION = 23;
        private const int IDS_NIW_FAIL_AUTODISK = 24;
        private const int IDS_NIW_AUTO_ASSIGN = 25;
        private const int IDS_NIW_BACKUP_DEST = 26;
        private const int IDS_NIW_BACKUP_FORMAT = 27;
        private const int IDS_NIW_BACKUP_OPTION = 28;
        private const int IDS_NIW_BACKUP_PROGRESS = 29;
        private const int IDS_NIW_BACKUP_SIZE1 = 30;
        private const int IDS_NIW_ESTIMATE_BACKUPSIZE = 31;
        private const int IDS_NIW_BACKUP_TEST = 32;
        private const int IDS_NIW_CAMERA_ACTIVE = 33;
        private const int IDS_NIW_CAMERA_INFO = 34;
        private const int IDS_NIW_CAMERA_NAME = 35;
        private const int IDS_NIW_NOTCANCEL_FILETRANSFER = 36;
        private const int IDS_NIW_NOTCONNECT_CAMERA = 37;
        private const int IDS_NIW_NOTRCV_PACKET = 38;
        private const int IDS_NIW_NOTSEND_PACKET = 39;
        private const int IDS_NIW_CONTINUE = 40;
        private const int IDS_NIW_CURRENT_TASK = 41;
        private const int IDS_NIW_DDNS_TEST = 42;
        private const int IDS_NIW_FAIL_DDNS_TEST = 43;
        private const int IDS_NIW_OK_DDNS_TEST = 44;
        private const int IDS_NIW_FAIL_AUTODEVICE_SCAN = 45;
        private const int IDS_NIW_DEVICE_INFO = 46;
        private const int IDS_NIW_DEVICE_LIST = 47;
        private const int IDS_NIW_DEVICE_SETUP_PAGE = 48;
        private const int IDS_NIW_DEVICE_STATUS = 49;
        private const int IDS_NIW_FORCE_CONNECT = 50;
        private const int IDS_NIW_ENDTIME = 51;
        private const int IDS_NIW_INT_LIMIT = 52;
        private const int IDS_NIW_ENTER_INT = 53;
        private const int IDS_NIW_EVENT_DISCARD_TIME = 54;
        private const int IDS_NIW_EVENT_NOTIFY_SETUP = 55;
        private const int IDS_NIW_EVERY_DAY = 56;
        private const int IDS_NIW_EVERY_WEEK = 57;
        private const int IDS_NIW_FAIL_ADD_USERGROUP = 58;
        private const int IDS_NIW_FAIL_ADD_USER = 59;
        private const int IDS_NIW_FAIL_ADD_ITEM = 60;
        private const int IDS_NIW_FAIL_CONNECT_DEV_NEW_NWINFO = 61;
        private const int IDS_NIW_FAIL_DELETE_ITEM = 62;
        private const int IDS_NIW_FAIL_ESTIMATE_BACKUPSIZE = 63;
        private const int IDS_NIW_FAIL_GET_DISK_INFOLIST = 64;
        private const int IDS_NIW_FAIL_GET_OBJECT_LIST = 65;
        private const int IDS_NIW_FAIL_CHANGE_DEVICE_SETTING = 66;
        private const int IDS_NIW_FAIL_CHANGE_ITEM = 67;
        private const int IDS_NIW_FAIL_REGISTER_DEVICE = 68;
        private const int IDS_NIW_FAIL_REMOVE_RECORDFILE = 69;
        private const int IDS_NIW_FRAME_RATE = 70;
        private const int IDS_NIW_FREE_SPACE = 71;
        private const int IDS_NIW_FAIL_FTP_BACKUPTEST = 72;
        private const int IDS_NIW_OK_FTP_BACKUPTEST = 73;
        private const int IDS_NIW_FAIL_ACESS_HDD = 74;
        private const int IDS_NIW_HOLIDAY = 75;
        private const int IDS_NIW_IP_SETUP = 76;
        private const int IDS_NIW_LIVE_VIDEO_SRC = 77;
        private const int IDS_NIW_FAIL_LOGOUT = 78;
        private const int IDS_NIW_MAGNIFY = 79;
        private const int IDS_NIW_SMTP = 80;
        private const int IDS_NIW_IMPORT_EXPORT_CONFIG = 81;
        private const int IDS_NIW_INFO = 82;
        private const int IDS_NIW_SOFTWARE_UPDATE = 83;
        private const int IDS_NIW_SYSTEM_INIT = 84;
        private const int IDS_NIW_NOITEM_SELECT = 85;
        private const int IDS_NIW_ITEM_NUMBER = 86;
        private const int IDS_NIW_PARENT_DEV = 87;
        private const int IDS_NIW_PLAYSOUND = 88;
        private const int IDS_NIW_RECORDING_SRC = 89;
        private const int IDS_NIW_REGISTER_DEV = 90;
        private const int IDS_NIW_RELEASE = 91;
        private const int IDS_NIW_REMOVE_RECORDFILE = 92;
        private const int IDS_NIW_SAVE_AS = 93;
        private const int IDS_NIW_SELECT_USERGROUP_USER = 94;
        private const int IDS_NIW_SOUND_FILENAME = 95;
        private const int IDS_NIW_START_BACKUP = 96;
        private const int IDS_NIW_START_RECORDING = 97;
        private const int IDS_NIW_STOP_RECORDING = 98;
        private const int IDS_NIW_FAIL_STORAGE_AUTO_SCAN = 99;
        private const int IDS_NIW_CONFLICT_ADDRESS = 100;
        private const int IDS_NIW_INVALID_ADDRESS_TYPE = 101;
        private const int IDS_NIW_BACKUP_SIZE2 = 102;
        private const int IDS_NIW_NOTCONNECT = 103;
        private const int IDS_NIW_INCORRECT_CURRENT_PW = 104;
        private const int IDS_NIW_NOTEXIST_DEVICE = 105;
        private const int IDS_NIW_FAIL_FIRMWARE_UPDATE = 106;
        private const int IDS_NIW_OK_FIRMWARE_UPDATE = 107;
        private const int IDS_NIW_ALREADY_EXIST_EMAIL = 108;
        private const int IDS_NIW_INVALID_REQUESTED_FILE = 109;
        private const int IDS_NIW_FAIL_FILE_TRANSFER = 110;
        private const int IDS_NIW_OK_FILE_TRANSFER = 111;
        private const int IDS_NIW_CANCEL_FILE_TRANSFER = 112;
        private const int IDS_NIW_NOTEXIST_ITEM = 113;
        private const int IDS_NIW_ALREADY_EXIST_ITEM = 114;
        private const int IDS_NIW_REQUIRE_AUTHENTICATION = 115;
        private const int IDS_NIW_EXCEED_MAX_USER = 116;
        private const int IDS_NIW_NOTMATCH_CONFIRM_PW = 117;
        private const int IDS_NIW_MAX_DEVICE_32 = 118;
        private const int IDS_NIW_MAX_EMAIL_32 = 119;
        private const int IDS_NIW_MAX_USERGROUP_32 = 120;
        private const int IDS_NIW_MAX_USER_32 = 121;
        private const int IDS_NIW_INCORRECT_PW = 122;
        private const int IDS_NIW_RESTRICT_ACCESS_USER = 123;
        private const int IDS_NIW_INCORRECT_ID_PW = 124;
        private const int IDS_NIW_NOTFIND_USERID = 125;
        private const int IDS_NIW_TIME_SETTING = 126;
        private const int IDS_NIW_TO = 127;
        private const int IDS_NIW_EMAIL_ADDRESS_TYPE = 128;
        private const int IDS_NIW_USERGROUP = 129;
        private const int IDS_NIW_USERGROUP_NAME = 130;
        private const int IDS_NIW_OVERWRITE_FILE = 131;
        private const int IDS_NIW_REQUEST_CANCEL_FILE_TRANSFER = 132;
        private const int IDS_NIW_TOTAL_SPACE = 133;
        private const int IDS_NIW_USED_SPACE = 134;
        private const int IDS_NIW_HDD_INFO = 135;
        private const int IDS_NIW_DISK_ALLOCATE = 136;
        private const int IDS_NIW_DISK_RELEASE = 137;
        private const int IDS_NIW_NOSELECT_DISK = 138;
        private const int IDS_NIW_COMMON_SETTING = 139;
        private const int IDS_NIW_MAX_FILE_SIZE = 140;
        private const int IDS_NIW_MIN_FREE_SPACE = 141;
        private const int IDS_NIW_AUTO_REMOVE_RECORDFILE = 142;
        private const int IDS_NIW_SCHEDULE_INFO = 143;
        private const int IDS_NIW_DAYS = 144;
        private const int IDS_NIW_WEEKS = 145;
        private const int IDS_NIW_MONTHS = 146;
        private const int IDS_NIW_YEARS = 147;
        private const int IDS_NIW_MOTION_PRE_EVT = 148;
        private const int IDS_NIW_MOTION_POST_EVT = 149;
        private const int IDS_NIW_ALARM_PRE_EVT = 150;
        private const int IDS_NIW_ALARM_POST_EVT = 151;
        private const int IDS_NIW_VLOSS_PRE_EVT = 152;
        private const int IDS_NIW_NORMAL_MPEG = 153;
        private const int IDS_NIW_NORMAL_MJPEG = 154;
        private const int IDS_NIW_EVT_MPEG = 155;
        private const int IDS_NIW_EVT_MJPEG = 156;
        private const int IDS_NIW_REQUIRE_SSL = 157;
        private const int IDS_NIW_NWCARD_SETTING = 158;
        private const int IDS_NIW_USE_NWCARD_NO = 159;
        private const int IDS_NIW_NWCARD = 160;
        private const int IDS_NIW_CONCURRENT_USER_CNT = 161;
        private const int IDS_NIW_CONNECT_TYPE = 162;
        private const int IDS_NIW_DDNS_PROPERTY = 163;
        private const int IDS_NIW_USE_DDNS = 164;
        private const int IDS_NIW_DDNS_TYPE = 165;
        private const int IDS_NIW_UPDATE_DURATION = 166;
        private const int IDS_NIW_ADMIN_GROUP = 167;
        private const int IDS_NIW_NOTDELETE_ADMIN_GROUPUSER = 168;
        private const int IDS_NIW_DATE_FORMAT = 169;
        private const int IDS_NIW_IP_FILTER = 170;
        private const int IDS_NIW_INIT = 171;
        private const int IDS_NIW_EXECUTE_UPDATER = 172;
        private const int IDS_NIW_CONFIG = 173;
        private const int IDS_NIW_TYPE_FILTER = 174;
        private const int IDS_NIW_COPYING_FILE = 175;
        private const int IDS_NIW_RESET_TEXT = 176;
        private const int IDS_NIW_SELECT_DISK = 177;
        private const int IDS_NIW_TIME_CHECK = 178;
        private const int IDS_NIW_INVALID_PAGE_NO = 179;
        private const int IDS_NIW_NOTDELETE_ROOT_DIR = 180;
        private const int IDS_NIW_NOTCHANGE_ROOT_INFO = 181;
        private const int IDS_NIW_EXIST_EMTPY_FIELD = 182;
        private const int IDS_NIW_OUTOF_PORTNUMBER = 183;
        private const int IDS_NIW_SELECT_ONE_ITEM = 184;
        private const int IDS_NIW_LOGIN_USER = 185;
        private const int IDS_NIW_LOGOUT_USER = 186;
        private const int IDS_NIW_DETECT_ALARM = 187;
        private const int IDS_NIW_DETECT_MOTION = 188;
        private const int IDS_NIW_DETECT_VLOSS = 189;
        private const int IDS_NIW_START_SERVICE = 190;
        private const int IDS_NIW_STOP_SERVICE = 191;
        private const int IDS_NIW_START_MANUAL_BACKUP = 192;
        private const int IDS_NIW_START_SCHEDULE_BACKUP = 193;
        private const int IDS_NIW_STOP_MANUAL_BACKUP = 194;
        private const int IDS_NIW_STOP_SCHEDULE_BACKUP = 195;
        private const int IDS_NIW_FAIL_MANUAL_BACKUP = 196;
        private const int IDS_NIW_FAIL_SCHEDULE_BACKUP = 197;
        private const int IDS_NIW_CHANGE_SYSTEM_TIME = 198;
        private const int IDS_NIW_RESET_SYSTEM = 199;
        private const int IDS_NIW_CONNECT_DEV = 200;
        private const int IDS_NIW_DISCONNECT_DEV = 201;
        private const int IDS_NIW_INSUFFICIENT_DISK_SPACE = 202;
        private const int IDS_NIW_ERR_DISK = 203;
        private const int IDS_NIW_SERVICE_ADMIN = 204;
        private const int IDS_NIW_SERVICE_PROPERTY = 205;
        private const int IDS_NIW_COMMENCE_SERVICE = 206;
        private const int IDS_NIW_SETUP = 207;
        private const int IDS_NIW_SW_VERSION = 208;
        private const int IDS_NIW_VERSION = 209;
        private const int IDS_NIW_MODEL = 210;
        private const int IDS_NIW_SERVICE_MANAGER = 211;
        private const int IDS_NIW_STOPPED = 212;
        private const int IDS_NIW_STARTED = 213;
        private const int IDS_NIW_ACTIVATED = 214;
        private const int IDS_NIW_INACTIVATED = 215;
        private const int IDS_NIW_COMMENCE_NIWSERVICE = 216;
        private const int IDS_NIW_STOP_NIWSERVICE = 217;
        private const int IDS_NIW_START_NIWSERVICE = 218;
        private const int IDS_NIW_RUN_NIWUPDATER = 219;
        private const int IDS_NIW_FACTORY_DEFAULT = 220;
        private const int IDS_NIW_FACTORY_DEFAULT_ROOT_PW = 221;
        private const int IDS_NIW_APPLY = 222;
        private const int IDS_NIW_CLOSE = 223;
        private const int IDS_NIW_ERROR = 224;
        private const int IDS_NIW_VIEW_SETUP = 225;
        private const int IDS_NIW_VIEW_PROPERTY = 226;
        private const int IDS_NIW_START_UPDATER = 227;
        private const int IDS_NIW_EXIT2 = 228;
        private const int IDS_NIW_FAIL_RUN_EXE = 229;
        private const int IDS_NIW_OK_EXPORT = 230;
        private const int IDS_NIW_FAIL_EXPORT = 231;
        private const int IDS_NIW_OK_IMPORT = 232;
        private const int IDS_NIW_FAIL_IMPORT = 233;
        private const int IDS_NIW_FAIL_LOGIN = 234;
        private const int IDS_NIW_REGISTRATION = 235;
        private const int IDS_NIW_ACTIVATION = 236;
        private const int IDS_NIW_DEVICE = 237;
        private const int IDS_NIW_CAMERA = 238;
        private const int IDS_NIW_HARDWARE = 239;
        private const int IDS_NIW_RECORDING = 240;
        private const int IDS_NIW_EVENT = 241;
        private const int IDS_NIW_BACKUP = 242;
        private const int IDS_NIW_NETWORK = 243;
        private const int IDS_NIW_SYSTEM = 244;
        private const int IDS_NIW_SCHEDULE = 245;
        private const int IDS_NIW_NAME = 246;
        private const int IDS_NIW_DESCRIPTION = 247;
        private const int IDS_NIW_ADDRESS = 248;
        private const int IDS_NIW_IPADDRESS = 249;
        private const int IDS_NIW_VENDORNAME = 250;
        private const int IDS_NIW_MODELNAME = 251;
        private const int IDS_NIW_MACADDRESS = 252;
        private const int IDS_NIW_ADDRESSTYPE = 253;
        private const int IDS_NIW_DEVPORT = 254;
        private const int IDS_NIW_USERID = 255;
        private const int IDS_NIW_CONED = 256;
        private const int IDS_NIW_DISCONED = 257;
        private const int IDS_NIW_CON = 258;
        private const int IDS_NIW_DISCON = 259;
        private const int IDS_NIW_CAMINFO = 260;
        private const int IDS_NIW_RESOLUTION = 261;
        private const int IDS_NIW_AVAILABLE = 262;
        private const int IDS_NIW_NOTAVAILABLE = 263;
        private const int IDS_NIW_SUPPORT = 264;
        private const int IDS_NIW_NOTSUPPORT = 265;
        private const int IDS_NIW_PTZ = 266;
        private const int IDS_NIW_AUDIO = 267;
        private const int IDS_NIW_VIDEO = 268;
        private const int IDS_NIW_AUTO = 269;
        private const int IDS_NIW_MANUAL = 270;
        private const int IDS_NIW_COVERT = 271;
        private const int IDS_NIW_EMAIL = 272;
        private const int IDS_NIW_ALERTSOUND = 273;
        private const int IDS_NIW_DDNS = 274;
        private const int IDS_NIW_USER = 275;
        private const int IDS_NIW_SETTING = 276;
        private const int IDS_NIW_LOG = 277;
        private const int IDS_NIW_PROPERTY = 278;
        private const int IDS_NIW_PARENTGROUP = 279;
        private const int IDS_NIW_PERMIT = 280;
        private const int IDS_NIW_LIVE_NETI = 281;
        private const int IDS_NIW_SEARCH_NETI = 282;
        private const int IDS_NIW_PTZCONTROL = 283;
        private const int IDS_NIW_COVERTMONIT = 284;
        private const int IDS_NIW_COVERTPLAYBACK = 285;
        private const int IDS_NIW_MANUALBACK = 286;
        private const int IDS_NIW_KOREAN = 287;
        private const int IDS_NIW_ENGLISH = 288;
        private const int IDS_NIW_CHINESE = 289;
        private const int IDS_NIW_FRENCH = 290;
        private const int IDS_NIW_GERMAN = 291;
        private const int IDS_NIW_ITALIAN = 292;
        private const int IDS_NIW_RUSSIAN = 293;
        private const int IDS_NIW_SPANISH = 294;
        private const int IDS_NIW_LANGUAGE = 295;
        private const int IDS_NIW_DATEFORMAT = 296;
        private const int IDS_NIW_DELIMITER = 297;
        private const int IDS_NIW_OVERWRITE_OP = 298;
        private const int IDS_NIW_WARNING = 299;
        private const int IDS_NIW_SELECT_OP = 300;
        private const int IDS_NIW_DELETE_DATA = 301;
        private const int IDS_NIW_WARNING2 = 302;
        private const int IDS_NIW_ALLOWEDIP = 303;
        private const int IDS_NIW_ADD = 304;
        private const int IDS_NIW_DEL = 305;
        private const int IDS_NIW_ALL = 306;
        private const int IDS_NIW_SETUPDATER = 307;
        private const int IDS_NIW_UPDATE = 308;
        private const int IDS_NIW_DURATION = 309;
        private const int IDS_NIW_DAY = 310;
        private const int IDS_NIW_LOGVIEW = 311;
        private const int IDS_NIW_DATETIME_FILTER = 312;
        private const int IDS_NIW_STARTTIME = 313;
        private const int IDS_NIW_SEARCH = 314;
        private const int IDS_NIW_CONTENTS = 315;
        private const int IDS_NIW_TYPE = 316;
        private const int IDS_NIW_VIEWCNT = 317;
        private const int IDS_NIW_GOTO = 318;
        private const int IDS_NIW_LOGOUT2 = 319;
        private const int IDS_NIW_ROOT = 320;
        private const int IDS_NIW_TELNUMBER = 321;
        private const int IDS_NIW_PW = 322;
        private const int IDS_NIW_NEWPW = 323;
        private const int IDS_NIW_CONFIRMPW = 324;
        private const int IDS_NIW_CHANGEPW = 325;
        private const int IDS_NIW_BANDWIDTH = 326;
        private const int IDS_NIW_REMOTECON = 327;
        private const int IDS_NIW_PORT = 328;
        private const int IDS_NIW_ACCEPTUSERCNT = 329;
        private const int IDS_NIW_MULTICAST_IP = 330;
        private const int IDS_NIW_MULTICAST_PORT = 331;
        private const int IDS_NIW_MULTICAST_TTL = 332;
        private const int IDS_NIW_NOLIMIT = 333;
        private const int IDS_NIW_TIMESETUP = 334;
        private const int IDS_NIW_TIMERANGE = 335;
        private const int IDS_NIW_AM = 336;
        private const int IDS_NIW_PM = 337;
        private const int IDS_NIW_MEDIA = 338;
        private const int IDS_NIW_PATH = 339;
        private const int IDS_NIW_NETDRIVE = 340;
        private const int IDS_NIW_DELETE = 341;
        private const int IDS_NIW_SUNDAY = 342;
        private const int IDS_NIW_MONDAY = 343;
        private const int IDS_NIW_TUESDAY = 344;
        private const int IDS_NIW_WEDNESDAY = 345;
        private const int IDS_NIW_THURSDAY = 346;
        private const int IDS_NIW_FRIDAY = 347;
        private const int IDS_NIW_SATURDAY = 348;
        private const int IDS_NIW_ALARM = 349;
        private const int IDS_NIW_MOTION = 350;
        private const int IDS_NIW_MAILSETUP = 351;
        private const int IDS_NIW_CC = 352;
        private const int IDS_NIW_SUBJECT = 353;
        private const int IDS_NIW_SENDER_NAME = 354;
        private const int IDS_NIW_EMAIL_ADDRESS = 355;
        private const int IDS_NIW_MAILSERVER = 356;
        private const int IDS_NIW_PORTNUMBER = 357;
        private const int IDS_NIW_DEFAULT = 358;
        private const int IDS_NIW_VLOSS = 359;
        private const int IDS_NIW_HDD = 360;
        private const int IDS_NIW_HDD_FULL = 361;
        private const int IDS_NIW_HDD_FAIL = 362;
        private const int IDS_NIW_REFRESH = 363;
        private const int IDS_NIW_OVERWRITE_HDDFULL = 364;
        private const int IDS_NIW_MIXED = 365;
        private const int IDS_NIW_CONTINOUS = 366;
        private const int IDS_NIW_CLEAR = 367;
        private const int IDS_NIW_HOLIDAY_SET = 368;
        private const int IDS_NIW_SCHEDULE_MODE = 369;
        private const int IDS_NIW_SCHEDULE_TYPE = 370;
        private const int IDS_NIW_SET = 371;
        private const int IDS_NIW_BJ_01 = 372;
        private const int IDS_NIW_BJ_02 = 373;
        private const int IDS_NIW_BJ_03 = 374;
        private const int IDS_NIW_BJ_04 = 375;
        private const int IDS_NIW_BJ_05 = 376;
        private const int IDS_NIW_BJ_06 = 377;
        private const int IDS_NIW_BJ_07 = 378;
        private const int IDS_NIW_BJ_08 = 379;
        private const int IDS_NIW_BJ_09 = 380;
        private const int IDS_NIW_BJ_10 = 381;
        private const int IDS_NIW_BJ_11 = 382;
        private const int IDS_NIW_BJ_12 = 383;
        private const int IDS_NIW_BJ_13 = 384;
        private const int IDS_NIW_BJ_14 = 385;
        private const int IDS_NIW_BJ_15 = 386;
        private const int IDS_NIW_BJ_16 = 387;
        private const int IDS_NIW_BJ_17 = 388;
        private const int IDS_NIW_BJ_18 = 389;
        private const int IDS_NIW_BJ_19 = 390;
        private const int IDS_NIW_BJ_20 = 391;
        private const int IDS_NIW_BJ_21 = 392;
        private const int IDS_NIW_BJ_22 = 393;
        private const int IDS_NIW_BJ_23 = 394;
        private const int IDS_NIW_BJ_24 = 395;
        private const int IDS_NIW_BJ_25 = 396;
        private const int IDS_NIW_BJ_26 = 397;
        private const int IDS_NIW_BJ_27 = 398;
        private const int IDS_NIW_BJ_28 = 399;
        private const int IDS_NIW_BJ_29 = 400;
        private const int IDS_NIW_BJ_30 = 401;
        private const int IDS_NIW_BJ_31 = 402;
        private const int IDS_NIW_BJ_32 = 403;
        private const int IDS_NIW_BJ_33 = 404;
        private const int IDS_NIW_BJ_34 = 405;
        private const int IDS_NIW_BJ_35 = 406;
        private const int IDS_NIW_BJ_36 = 407;
        private const int IDS_NIW_BJ_37 = 408;
        private const int IDS_NIW_BJ_38 = 409;
        private const int IDS_NIW_BJ_39 = 410;
        private const int IDS_NIW_BJ_40 = 411;
        private const int IDS_NIW_BJ_41 = 412;
        private const int IDS_NIW_BJ_42 = 413;
        private const int IDS_NIW_BJ_43 = 414;
        private const int IDS_NIW_BJ_44 = 415;
        private const int IDS_NIW_BJ_45 = 416;
        private const int IDS_NIW_BJ_46 = 417;
        private const int IDS_NIW_BJ_47 = 418;
        private const int IDS_NIW_BJ_48 = 419;
        private const int IDS_NIW_BJ_49 = 420;
        private const int IDS_NIW_BJ_50 = 421;
        private const int IDS_NIW_BJ_51 = 422;
        private const int IDS_NIW_BJ_52 = 423;
        private const int IDS_NIW_BJ_53 = 424;
        private const int IDS_NIW_BJ_54 = 425;
        private const int IDS_NIW_BJ_55 = 426;
        private const int IDS_NIW_BJ_56 = 427;
        private const int IDS_NIW_BJ_57 = 428;
        private const int IDS_NIW_BJ_58 = 429;
        private const int IDS_NIW_BJ_59 = 430;
        private const int IDS_NIW_BJ_60 = 431;
        private const int IDS_NIW_BJ_61 = 432;
        private const int IDS_NIW_BJ_62 = 433;
        private const int IDS_NIW_BJ_63 = 434;
        private const int IDS_NIW_BJ_64 = 435;
        private const int IDS_NIW_BJ_65 = 436;
        private const int IDS_NIW_BJ_66 = 437;
        private const int IDS_NIW_BJ_67 = 438;
        private const int IDS_NIW_BJ_68 = 439;
        private const int IDS_NIW_BJ_69 = 440;
        private const int IDS_NIW_BJ_70 = 441;
        private const int IDS_NIW_BJ_71 = 442;
        private const int IDS_NIW_BJ_72 = 443;
        private const int IDS_NIW_BJ_73 = 444;
        private const int IDS_NIW_BJ_74 = 445;
        private const int IDS_NIW_BJ_75 = 446;
        private const int IDS_NIW_BJ_76 = 447;
        private const int IDS_NIW_BJ_77 = 448;
        private const int IDS_NIW_BJ_78 = 449;
        private const int IDS_NIW_BJ_79 = 450;
        private const int IDS_NIW_BJ_80 = 451;
        private const int IDS_NIW_BJ_81 = 452;
        private const int IDS_NIW_INPUTUSER = 453;
        private const int IDS_NIW_INPUTUSEGROUP = 454;
        private const int IDS_NIW_INPUTNAME = 455;
        private const int IDS_NIW_MAXFILESIZE = 456;
        private const int IDS_NIW_MINFREESIZE = 457;
        private const int IDS_NIW_AUTORMSIZE = 458;
        private const int IDS_NIW_CYCLESIZE = 459;
        private const int IDS_NIW_RANGESIZE = 460;
        private const int IDS_NIW_USERCNTSIZE = 461;
        private const int IDS_NIW_MULTIPORTSIZE = 462;
        private const int IDS_NIW_TTLSIZE = 463;
        private const int IDS_NIW_DDNSSIZE = 464;
        private const int IDS_NIW_PWSIZE = 465;
        private const int IDS_NIW_PHONESIZE = 466;
        private const int IDS_NIW_EMAILSIZE = 467;
        private const int IDS_NIW_IPSIZE = 468;
        private const int IDS_NIW_LOGSIZE = 469;
        private const int IDS_NIW_HTTPPORT = 470;
        private const int IDS_NIW_NUMBER = 471;
        private const int IDS_NIW_FWUPDATE = 472;
        private const int IDS_NIW_DEV_NAME = 473;
        private const int IDS_NIW_STATUS = 474;
        private const int IDS_NIW_SUN = 475;
        private const int IDS_NIW_MON = 476;
        private const int IDS_NIW_TUE = 477;
        private const int IDS_NIW_WED = 478;
        private const int IDS_NIW_THU = 479;
        private const int IDS_NIW_FRI = 480;
        private const int IDS_NIW_SAT = 481;
        private const int IDS_NIW_COLLAPSE = 482;
        private const int IDS_NIW_DATE = 483;
        private const int IDS_NIW_CYCLE = 484;
        private const int IDS_NIW_RANGE = 485;
        private const int IDS_NIW_TODAY = 486;
        private const int IDS_NIW_LIST = 487;
        private const int IDS_NIW_EVERY = 488;
        private const int IDS_NIW_NOCYCLE = 489;
        private const int IDS_NIW_STARTDATE = 490;
        private const int IDS_NIW_ENDDATE = 491;
        private const int IDS_NIW_COUNT = 492;
        private const int IDS_NIW_UNLIMIT = 493;
        private const int IDS_NIW_TIMES = 494;
        private const int IDS_NIW_ID = 495;
        /// <summary>
        /// This key is public, unlike its neighbours, so code outside Form1 can refer to the same
        /// entry. In this form it supplies the message shown when the free-space check in
        /// button7_Click refuses an export.
        /// </summary>
        public const int IDS_NIW_NOT_ENOUGH_DISK_SPACE = 496;
        private const int IDS_NIW_AUTO_RECONNECT_01 = 497;
        private const int IDS_NIW_AUTO_RECONNECT_02 = 498;
        private const int IDS_NIW_SELECT = 499;
        private const int IDS_NIW_HOSTNAME = 500;
        private const int IDS_NIW_CHPWD = 501;
        private const int IDS_NIW_USE = 502;
        private const int IDS_NIW_EXPORT = 503;
        private const int IDS_NIW_IMPORT = 504;
        private const int IDS_NIW_UPDATING = 505;
        private const int IDS_NIW_DATETIME = 506;
        private const int IDS_NIW_OK = 507;
        private const int IDS_NIW_CANCEL = 508;
        private const int IDS_NIW_CURPW = 509;
        private const int IDS_NIW_ADD_MAILMEMBER = 510;
        private const int IDS_NIW_ADD_MEMBERCNT = 511;
        private const int IDS_NIW_ADD_EMAILTYPE = 512;
        private const int IDS_NIW_USERNAME = 513;
        private const int IDS_NIW_NOSCHEDULE = 514;
        private const int IDS_NIW_IPINSTALL = 515;
        private const int IDS_NIW_SUBNETMASK = 516;
        private const int IDS_NIW_GATEWAY = 517;
        private const int IDS_NIW_REGISTER = 518;
        private const int IDS_NIW_LOGIN = 519;
        private const int IDS_NIW_CALCULATE = 520;
        private const int IDS_NIW_DELETEDEV = 521;
        private const int IDS_NIW_DELETERECFILE = 522;
        private const int IDS_NIW_ERR_TIMESET = 523;
        private const int IDS_NIW_SEARCH_NODATA = 524;
        private const int IDS_NIW_ERR_IPADDRESS = 525;
        private const int IDS_NIW_NOTCONNECT_STOARGESVR = 526;
        private const int IDS_NIW_FAIL_STARTRECORD = 527;
        private const int IDS_NIW_FAIL_STOPRECORD = 528;
        private const int IDS_NIW_RECORDTIME = 529;
        private const int IDS_NIW_YES = 530;
        private const int IDS_NIW_NO = 531;
        private const int IDS_NIW_BACKUP_FILE_PATH_CHECK = 532;
        private const int IDS_NIW_BACKUP_MEDIA_CHECK_01 = 533;
        private const int IDS_NIW_BACKUP_MEDIA_CHECK_02 = 534;
        private const int IDS_NIW_BACKUP_MEDIA_CHECK_03 = 535;
        private const int IDS_NIW_BACKUP_MEDIA_CHECK_04 = 536;
        private const int IDS_NIW_BACKUP_MEDIA_CHECK_05 = 537;
        private const int IDS_NIW_BACKUP_MEDIA_CHECK_06 = 538;
        private const int IDS_NIW_VERSION_MISMATCH = 539;
        private const int IDS_NIW_ERR_SINGLEQUOTATION = 540;
        private const int IDS_NIW_INPUT_KEY = 541;
        private const int IDS_NIW_PLAY_SOUND_ERROR_01 = 542;
        private const int IDS_NIW_PLAY_SOUND_ERROR_02 = 543;
        private const int IDS_NIW_IP_INSTALL_ERROR_01 = 544;
        private const int IDS_NIW_WATCHDOG_SERVICE_STATUS = 545;
        private const int IDS_NIW_MASTER_SERVICE_STATUS = 546;
        private const int IDS_NIW_STORAGE_SERVICE_STATUS = 547;
        private const int IDS_NIW_LICENSING_STATUS = 548;
        private const int IDS_NIW_ERR_SETTIME = 549;
        private const int IDC_NIW_USERGROUP_INFO = 550;
        private const int IDC_NIW_USER_INFO = 551;
        private const int ID_NIW_DEVFRMUPDATE = 552;
        private const int ID_NIW_INPUTONEDOT = 553;

        private const int IDS_NIW_MAC_MISMATCH = 554;
        private const int IDS_NIW_NO_RESPONSE = 555;

        private const int IDS_NIW_FILE_SIZE_LIMIT = 556;
        private const int IDS_NIW_EMAIL_ERROR = 557;
        private const int IDS_NIW_EMPTY_PATH = 558;

        private const int IDS_NIW_BACKUP_SIZE3 = 559;

        private const int IDS_NIW_FILE_EXT_ERROR = 560;

        private const int IDS_NIW_ERR_DOTNET35 = 561;

        private const int IDS_NIW_NIWUPDATER = 562;
        private const int IDS_NIW_ERR_NODISK_ALLOC = 563;
        private const int IDS_NIW_NORECORD_CAMERA = 564;

        private const int IDS_NIW_NOSELECT_ADDCAM_DISK = 565;
        private const int IDS_NIW_NOSELECT_DELCAM_DISK = 566;

        private const int IDS_NIW_BACKUP_FILE_PATH_CHECK2 = 567;

        private const int IDS_NIW_BACKUP_MEDIA_CHECK_07 = 568;
        private const int IDS_NIW_BACKUP_MEDIA_CHECK_08 = 569;
        private const int IDS_NIW_BACKUP_CAMERA_CHECK = 570;

        private const int IDS_NIW_BACKUP_TIME_CHECK_01 = 571;

        private const int IDS_NIW_BACKUP_TIME_CHECK_02 = 572;

        private const int IDS_NIW_BAKCUP_TIME_CHECK_03 = 573;

        private const int IDS_NIW_BACKUP_DAILY_DESC = 574;

        private const int IDS_NIW_BACKUP_WEEKLY_DESC = 575;

        private const int IDS_NIW_OK_FIRMWARE_UPDATE2 = 576;

        private const int IDS_NIW_ERR_HOLIDAY_TIMECHECK = 577;
        private const int IDS_NIW_VIDEO_FORMAT = 578;

        private const int IDS_NIW_FAIL_LOGSEARCH = 579;
        private const int IDS_NIW_RESULT = 580;
        private const int IDS_NIW_NOSELECT_SCHEDULE = 581;

        private const int IDS_NIW_NOSELECT_ADDCAM_SCH = 582;

        private const int IDS_NIW_NOSELECT_DELCAM_SCH = 583;

        private const int IDS_NIW_NOSELECT_EXPORTFILE = 584;

        private const int IDS_NIW_NOSELECT_IMPORTFILE = 585;

        private const int IDS_NIW_ERR_INVALIDFILE = 586;

        private const int IDS_NIW_ERR_DDNSTYPE = 587;

        private const int IDS_NIW_ERR_SAMENC = 588;
        private const int IDS_NIW_AUTO_RECONNECT_03 = 589;

        private const int IDS_NIW_TESTMAIL = 590;

        private const int IDS_NIW_LOGIN_FAIL_DESC_01 = 591;

        private const int IDS_NIW_LOGIN_FAIL_DESC_02 = 592;

        private const int IDS_NIW_EXT_HDD = 593;
        private const int IDS_NIW_LOGIN_FAIL_DESC_03 = 594;

        private const int IDS_NIW_ERR_NONIC = 595;

        private const int IDS_NIW_OK_FIRMWARE_UPDATE3 = 596;

        private const int IDS_NIW_VERSION_MISMATCH2 = 597;

        private const int IDS_NIW_VERSION_MISMATCH3 = 598;

        private const int IDS_NIW_VERSION_MISMATCH4 = 599;
        private const int IDS_NIW_WAITING = 600;

        private const int IDS_NIW_NIC_AUTOSET = 601;

        private const int IDS_NIW_NIC_WINDOWLOGACCOUNT = 602;
        private const int IDS_NIW_OK_MAILTEST = 603;

        private const int IDS_NIW_FAIL_MAILTEST = 604;

        private const int IDS_NIW_FINDOBJECT = 605;
        private const int IDS_NIW_SORTBYNAME = 606;
        private const int IDS_NIW_FINDNEXT = 607;
        private const int IDS_NIW_CREATEOBJECT = 608;
        private const int IDS_NIW_FINDWHAT = 609;
        private const int IDS_NIW_MATCHCASE = 610;
        private const int IDS_NIW_DIRECTION = 611;
        private const int IDS_NIW_UP = 612;
        private const int IDS_NIW_DOWN = 613;
        private const int IDS_NIW_FAILEDTOFIND = 614;

        private const int IDS_NIW_DDNSCONNECTIONREFUSED = 615;

        private const int IDS_NIW_ERR_HOLIDAYINFO = 616;

		private const int IDS_NIW_ERR_DEVICEMODELMISMATCH = 617;

		private const int IDS_NIW_ERR_DEVICEFIRMWAREFILEEXT = 618;

		private const int IDS_NIW_QUALITY = 619;

		private const int IDS_NIW_DELETE_FILE = 620;

		private const int IDS_NIW_DISK_FULL = 621;
		private const int IDS_NIW_DISK_FAILURE = 622;
		private const int IDS_NIW_INSUFFICIENT_DISK_SPACE2 = 623;

		private const int IDS_NIW_INVALID_LICENSE = 624;
		private const int IDS_NIW_INVALID_LICENSE2 = 625;
		private const int IDS_NIW_SELECT_SCHEDULE_CAMERA = 626;

		private const int IDS_NIW_NO_DONGLE_KEY = 627;

		private const int IDS_NIW_NO_SOUNDFILE = 628;

		private const int IDS_NIW_LOG_RECORD_FAIL = 629;
		private const int IDS_NIW_BACKUPRECORDING = 630;

        private const int IDS_NIW_TOOL = 631;

        private const int IDS_NIW_ERR_NAMESPACE = 632;

        private const int IDS_NIW_ERR_DEL_DEFAULTSOUND = 633;

        private const int IDS_NIW_INSUFFICIENT_DISK_SPACE3 = 634;

        private const int IDS_NIW_SOUNDSETTING = 635;

        private const int IDS_NIW_ERR_WINDOWACCOUNT = 636;
        private const int IDS_NIW_RECORDING2 = 637;

        private const int IDS_NIW_SAMECURRENTPW = 638;

        private const int IDS_NIW_MANUALREC_START = 639;
        private const int IDS_NIW_MANUALREC_STOP = 640;

        private const int IDS_NIW_ERR_SYSTEM = 641;

        private const int IDS_NIW_ERR_SYSTEM_CANCEL = 642;

        private const int IDS_NIW_ERR_NETDRIVE_CONNECTION = 643;

        private const int IDS_NIW_ERR_NETDRIVE_LOGON = 644;

        private const int IDS_NIW_ERR_ACCESSDENIED = 645;

        private const int IDS_NIW_AUTO_RECONNECT_04 = 646;

        private const int IDS_NIW_USE_SYSTEM_RESTART = 647;

        private const int IDS_NIW_USB_FLASH_MEMORY = 648;

        private const int IDS_NIW_ERR_NODISK_ALLOC2 = 649;

        private const int IDS_NIW_NO_TYPE_FILTER_SELECTED = 650;

        private const int IDS_NIW_LOG_RECORD_FAIL_2 = 651;

        private const int IDS_NIW_FAIL_IMPORT_2 = 652;

        private const int IDS_NIW_NO_SOUND_FILE = 653;

        private const int IDS_NIW_ADD_RESULT = 654;

        private const int IDS_NIW_ADD_RESULT_2 = 655;

        private const int IDS_NIW_OK_FIRMWARE_UPDATE4 = 656;

        private const int IDS_NIW_DOWNLOAD = 657;
        private const int IDS_NIW_DOWNLOADING = 658;

		private const int IDS_NIW_HTTP_PORT_RANGE = 659;

        private const int IDS_NIW_JAPANESE = 660;

        private const int IDS_NIW_BACKUP_ERROR = 661;

        private const int IDS_NIW_DISK_ALLOC_ERROR = 662;

        private const int IDS_NIW_NVR_EXPORT_ERROR = 663;

        private const int IDS_NIW_NVR_IMPORT_ERROR = 664;

        private const int IDS_NIW_WINDOWS_LOGON_ERROR = 665;

        private const int IDS_NIW_UPDATE_WARNING_1 = 666;
        private const int IDS_NIW_UPDATE_WARNING_2 = 667;
        private const int IDS_NIW_UPDATE_WARNING_3 = 668;
        private const int IDS_NIW_UPDATE_WARNING_4 = 669;

		private const int IDS_NIW_DELETE_SEARCH_RESULTS = 670;
		private const int IDS_NIW_CONFIRM_DELETE_SEARCH_RESULTS = 671;

        private const int IDS_NIW_ERR_INVALID_DISK = 672;

        private const int IDS_NIW_ERR_ADD_USER = 673;

        private const int IDS_NIW_LOG_RECORD_FAIL_3 = 674;

		private const int IDS_NIW_ERR_EMAIL_1 = 675;
		private const int IDS_NIW_ERR_EMAIL_2 = 676;
		private const int IDS_NIW_ERR_EMAIL_3 = 677;

		private const int IDS_NIW_SAME_ITEM_EXIST = 678;

		// Intelligent Video
		private const int IDS_NIW_IV = 679;
		private const int IDS_NIW_DETECT_IV = 680;
		private const int IDS_NIW_IV_PASSING = 681;
		private const int IDS_NIW_IV_SCENE_CHANGE = 682;
		private const int IDS_NIW_IV_ENTERING = 683;
		private const int IDS_NIW_IV_EXITING = 684;
		private const int IDS_NIW_IV_APPEARING = 685;
		private const int IDS_NIW_IV_DISAPPEARING = 686;
		private const int IDS_NIW_IV_PRE_EVT = 687;
		private const int IDS_NIW_IV_POST_EVT = 688;

		private const int IDS_NIW_SORT_ENWININDEX = 689;
        private const int IDS_NIW_NOSELECT_ACTIVEADD = 690;
		private const int IDS_NIW_NOSELECT_ACTIVERMV = 691;

        private const int IDS_NIW_BJ_82 = 692;

        private const int IDS_NIW_TURKISH = 693;
        private const int IDS_NIW_ACTIVECNT = 694;

        private const int IDS_NIW_LOG_RECORD_FAIL_DISKFULL = 695;//log파일 기록 시 disk가 부족으로 더 이상 기록할 수 없음.

        private const int IDS_HELP = 696;
        private const int IDS_ABOUT = 697;
        private const int IDS_ITEM = 698;
        private const int IDS_CANNOT_SEARCH_RESULT_DATA = 699;
        private const int IDS_SECTION = 700;

        private const int IDS_INITIALIZE_SEARCH_RESULT = 701;
        private const int IDS_FILE = 702;
        private const int IDS_SMENU_RESULTLOG = 703;
        private const int IDS_ITEMS = 704;

        private const int IDS_NIW_DATETIME_REMOTE = 705;

        private const int IDS_ERR_MEMORY = 706;

        private const int IDS_LIMITE_LOG_QUERY = 707;

        private const int IDS_EXPORT_PATH = 708;

        private const int IDS_LOG_EXPORT = 709;

        private const int IDS_LOG_EXPORT_OK = 710;

        private const int IDS_LOG_EXPORT_ERROR = 711;

        private const int IDS_LOG_PATH_MSG = 712;

        private const int IDS_NO_FOLDER_ACCESS_AUTHORITY = 713;

        private const int IDS_STR_AUDIO_DETECTION = 714;

        /// <summary>
        /// InitializeComponent creates these XPTable models and fills columnModel1 with ten
        /// read-only columns in a fixed order, starting with a NumberColumn. The column headers are
        /// set there as Korean text, not through the string keys above.
        /// </summary>
        private ColumnModel columnModel1;
        private NumberColumn textColumn8;
        private TextColumn textColumn9;
        private TextColumn textColumn17;
        private TextColumn textColumn10;
        private TextColumn textColumn15;
        private TextColumn textColumn11;
        private TextColumn textColumn12;
        private TextColumn textColumn13;
        private TextColumn textColumn16;
        private TextColumn textColumn14;
        private TableModel tableModel1;
        private TextColumn textColumn7;
        private TextColumn textColumn6;
        private TextColumn textColumn5;
        private TextColumn textColumn1;
        private TextColumn textColumn2;
        private TextColumn textColumn3;
        private TextColumn textColumn4;
        /// <summary>
        /// InitializeComponent attaches the Click handlers: toolStripMenuItem2 exits,
        /// toolStripMenuItem5 opens the About dialog, and logExportToolStripMenuItem opens the
        /// export dialog. ChangeLanguage relabels the two top-level headers and the first two
        /// items.
        /// </summary>
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        /// <summary>
        /// button7_Click reuses this dialog and sets its filter each time before showing it.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem logExportToolStripMenuItem;
        private ErrorProvider errorProvider1;
        /// <summary>
        /// InitializeComponent never creates these areas and series. They stay null until the first
        /// search that finds graphs, and every later InitializeChart call replaces them with new
        /// objects.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1;
        private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2;
        private System.Windows.Forms.DataVisualization.Charting.Legend legend1;
        private System.Windows.Forms.DataVisualization.Charting.Series series1;
        private System.Windows.Forms.DataVisualization.Charting.Series series2;
        private System.Windows.Forms.DataVisualization.Charting.Series series3;
        private System.Windows.Forms.DataVisualization.Charting.Series series4;
        private System.Windows.Forms.DataVisualization.Charting.Series series5;
        private System.Windows.Forms.DataVisualization.Charting.Series series6;
        /// <summary>
        /// The bar keeps the default range of 0 to 100. Search and InvokeLoadDlg reset it to 0 and
        /// show it, and Progress_ProgressFPSLV is the only method that advances it.
        /// </summary>
        private ProgressBar progressBarFPSLV;
        /// <summary>
        /// InitializeComponent adds no areas or series to this chart. The handlers that look up
        /// "TotalFPS", "Bandwidth" or a series name depend on InitializeChart having run, and the
        /// view controls stay disabled until it has.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        /// <summary>
        /// radioTFPS and radioBW choose which chart area is visible. checkSent, checkRecvd and
        /// checkRendr each toggle one stage: the Device, PELSALIAReceived and Renderer series of
        /// the current view.
        /// </summary>
        private RadioButton radioTFPS;
        private CheckBox checkRecvd;
        private RadioButton radioBW;
        private CheckBox checkRendr;
        private CheckBox checkSent;
        /// <summary>
        /// The Search button. Its Click event is wired to button9_Click, which sets bSearchFPS
        /// before starting the search.
        /// </summary>
        private Button button9;
        /// <summary>
        /// Only the date part of Value is read. The search window always spans that whole day,
        /// because the times are fixed strings appended in GetSearchStartTime and GetSearchEndTime.
        /// </summary>
        private DateTimePicker dateTimePicker5;
        private Label label6;
        private PictureBox pictureBox1;
        private Label label2;
        private PictureBox pictureBox2;

        private int[] iConvIndex = { 4, 5, 0, 1, 2, 6, 9, 10, 11 };

        /// <summary>
        /// These are field positions inside one split log row. LOG_TYPE selects field 0, which
        /// PopulateGraphArray compares with the TotalFPS and Bandwidth type texts, and
        /// AddLoadLogString passes the same field to CheckFilter_FPS.
        /// </summary>
        public int LOG_TYPE = 0;
        public int LOG_ITEM = 1;
        public int LOG_SECTION = 2;
        public int LOG_LEVEL = 3;

        public int LOG_TIME = 4;
        public int LOG_TIME_REMOTE = 5;
        public int LOG_USER = 6;
        public int LOG_DEVICE = 7;
        public int LOG_RESULT = 10;
        public int LOG_CONTENTS = 11;

        /// <summary>
        /// This is column 3 of an FPS log line, the LogTime stamp. It is used for both the per-row
        /// time filter and the file end time.
        /// </summary>
        public int LOG_FPS_TIME = 3;

		public int COLUMN_NO = 0;
		public int COLUMN_TIME = 1;
		public int COLUMN_TIME_REMOTE = 2;
		public int COLUMN_TYPE = 3;
		public int COLUMN_ITEM = 4;
		public int COLUMN_SECTION = 5;
		public int COLUMN_USER = 6;
		public int COLUMN_DEVICE = 7;
		public int COLUMN_RESULT = 8;
		public int COLUMN_CONTENTS = 9;

        /// <summary>
        /// The array length is fixed by MAX_COLUMN, which is read once from the ini settings when
        /// the type loads.
        /// </summary>
        private System.Windows.Forms.SortOrder[] iColumnSortOrder = new System.Windows.Forms.SortOrder[MAX_COLUMN];

        /// <summary>
        /// Only one column is treated as sorted. The first entry that is not None is reported, and
        /// (-1, None) means no column is sorted.
        /// </summary>
        public ColummSortOrder GetSortOrder()
        {
            // foreach gives no position, so i counts alongside it. When the loop returns, i equals
            // the array index of the first entry that is not None.
            int i = 0;
            foreach ( SortOrder order in iColumnSortOrder )
            {
                if (order != SortOrder.None)
                {
                    return new ColummSortOrder(i, order);
                }
                i++;
            }
            return new ColummSortOrder(-1, SortOrder.None);
        }

        /// <summary>
        /// All entries are cleared first so at most one column keeps a sort order. An index outside
        /// 0 to MAX_COLUMN - 1 is ignored, which leaves every column unsorted.
        /// </summary>
        public void SetSortOrder( int iIndex, SortOrder order )
        {
            for ( int n = 0; n < iColumnSortOrder.Length; n++ ) 
            {
                iColumnSortOrder[n] = SortOrder.None; 
            }

            // The array bounds act as the range check. An index outside the array throws
            // IndexOutOfRangeException, which the empty catch absorbs. The clearing loop has
            // already run by then, so the result is every column set to None.
            try
            {
                iColumnSortOrder[iIndex] = order;
            }
            catch (Exception)
            {                
            }
        }

        /// <summary>
        /// Each element is the string[] of one split log line. LoadSearchFiles fills it on the
        /// worker thread, then PopulateGraphArray and button7_Click read it on the UI thread. It is
        /// not cleared after drawing, so an export writes the rows of the latest search.
        /// </summary>
        public ArrayList m_arrLoadLogString = new ArrayList();

        /// <summary>
        /// Holds at most one Graph per log type during a search. Its Count decides the empty-result
        /// branch in Search_After and the enabled state set by UpdateGraphViewGroup. Search_After
        /// empties it once the points have been bound.
        /// </summary>
        public Graphs m_objGraphs = new Graphs();

        /// <summary>
        /// button9_Click sets this flag and the end of a drawing Search_After clears it. While it
        /// is true, all five view handlers return at once. After a refused search or one that found
        /// no graphs it stays true, and the handlers keep returning early until a later search
        /// draws.
        /// </summary>
        private bool bSearchFPS = false;

        public int g_LoadRef = 0;

        /// <summary>
        /// Language must be set before ChangeLanguage reads strings. UpdateGraphViewGroup runs
        /// while no graphs exist, so the view controls start disabled.
        /// </summary>
        public Form1()
        {
            // InitializeComponent has to come first, because ChangeLanguage, UpdateGraphViewGroup
            // and the lines below all touch controls it creates.
            InitializeComponent();
            Language.SetLanguageIdx();
            ChangeLanguage();
            UpdateGraphViewGroup();

            m_LogViewerMain = new LogViewerMain();
            // The form registers itself as an observer of the LogViewerMain it owns.
            m_LogViewerMain.addObserver(this);

            // The saved size is applied after InitializeComponent, so it replaces the client size
            // set there. The form's MinimumSize of 701 by 697 still bounds whatever values the ini
            // settings return.
            this.Width = IniControl.LoadFormWidth();
            this.Height = IniControl.LoadFormHeight();

            // This item is the second entry of the Help menu. ChangeLanguage does not reach it
            // through its position-based lookups, so its text is set here.
            logExportToolStripMenuItem.Text = Language.LS(IDS_LOG_EXPORT);
        }

        /// <summary>
        /// The size is saved before the language resources are released.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            IniControl.SaveFormWidth( this.Width );
            IniControl.SaveFormHeight( this.Height );
            Language.ClearLngDll();
        }

        /// <summary>
        /// Shows the no-result text with the application name from the ini settings as the caption.
        /// </summary>
        private void ShowMessage_NoSearchItem()
        {
			MessageBox.Show(LS(IDS_CANNOT_SEARCH_RESULT_DATA), IniControl.LoadAppName());
        }

        /// <summary>
        /// Runs on the worker thread between the two Invoke calls in run. Each CSV file in the log
        /// folder is checked twice before it is opened and read: once by the date in its name and
        /// once by the time span from its name to its last line. Its lines then go to
        /// AddLoadLogStream, which applies the per-row day check.
        /// </summary>
        private void LoadSearchFiles()
        {           
            // Rows from an earlier search are dropped so results never mix across days.
            m_arrLoadLogString.Clear();

            // If this folder cannot be read, FindTextByDir_FPS shows the error text and returns an
            // empty list, so the loop below does nothing and Search_After reports that no data was
            // found.
            string sLogPath = GetLogDir();

            // The list holds the files in the order GetFiles returns them. Rows are appended file
            // after file in that order, and the descending sort in DrawGraph later puts the points
            // in time order.
            ArrayList arr = FindTextByDir_FPS(sLogPath, "CSV");

            FileMgr file;
			foreach ( String sFileName in arr )
            {
                // The name date is checked first because it needs only the path. Files from other
                // days are never opened. For example, a file stamped 20131023... is skipped when
                // 24 October 2013 is picked.
                if (ChkFileDate( sFileName, true ))
                {
                    file = new FileMgr();

                    // 처음 한 글자엔 Header가 있는지 in bool
                    if (file.LoadStream( sFileName, true ))
                    {
                        // The file's start time comes from its name and its end time from column
                        // LOG_FPS_TIME of its last line. A file that passed the date check by name
                        // can still be dropped here if neither end lies inside the picked day.
                        if (ChkFileTime(StringtoTimeType(GetFileNameTime(sFileName)), SubstringLinetoTime(file.ReadEndLine())))
                        {
                            // Only a false from AddLoadLogStream, which comes from a failed Add,
                            // ends the loop. The rows already kept stay in the list, and
                            // Search_After still draws them after run continues.
                            if (!AddLoadLogStream(file.m_arrStream))
                            {
                                return;
                            }
                        }                        
                    }
                    else
                    {
                        // A file that LoadStream cannot read is only noted on the console. If
                        // every file fails this way, the search ends with the no-data message from
                        // Search_After.
                        Console.WriteLine("Form1 Failed NO Item" + sFileName);
                    }
                }
                else
                {
                    // A file whose name day differs from the picked day is also only logged, so
                    // files from other days cost one console line each.
                    Console.WriteLine("Form1 Failed ChkFileDate" + sFileName);
                }
			}
        }

        /// <summary>
        /// Returns false only when AddLoadLogString reports a failed Add, and that value is passed
        /// straight up to LoadSearchFiles.
        /// </summary>
        private bool AddLoadLogStream( ArrayList arrStream )
        {
            // A null stream counts as nothing to add, not as a failure, so loading moves on to the
            // next file.
            if ( arrStream == null )            
                return true;

			// The window strings are computed once per file and reused for every line. They are
			// the same strings ChkFileTime and ChkFileDate build, so the file checks and the row
			// checks agree on the day.
			string sStartTime = GetSearchStartTime();
			string sEndTime = GetSearchEndTime();

            foreach ( string str in arrStream )
            {
                if (!AddLoadLogString(sStartTime, sEndTime, str))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false only when the row cannot be stored. A row that is kept, filtered out or
        /// malformed returns true, so the caller keeps reading.
        /// </summary>
        private bool AddLoadLogString(string sStartTime, string sEndTime, string str)
        {
            char[] ch = { ',' };

            // The split is capped at MAX_COLUMN fields. Any commas beyond that stay inside the
            // last field instead of creating more columns, so free text in the last column
            // survives.
            string[] strClmn = str.Split(ch, MAX_COLUMN);
            try
            {
				// Rows with fewer than four fields throw IndexOutOfRangeException here. The catch
				// below logs them and returns true, so a malformed row is skipped without stopping
				// the load.
				if (!ItemTime.Check(sStartTime, sEndTime, strClmn[LOG_FPS_TIME].TrimStart(' ').Trim('\n')))
				{
					// Returning true means "skip this row but keep loading". Only false stops the
					// load.
					return true;
				}

                if (!CheckFilter_FPS(strClmn[LOG_TYPE]))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Form1 LoadSearchFiles Exception " + ex);
                return true;
            }

            try
            {
                // The whole split array is stored, not selected fields. Later readers index it
                // with the LOG_ constants, so the field order of the log line has to match them.
                m_arrLoadLogString.Add(strClmn);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Form1 LoadSearchFiles Add Exception " + ex);

                // When an Add fails, roughly one row in twenty is dropped to free room before
                // stopping. For example, with 1000 rows, 50 rows starting at index 949 are removed
                // and the final row is kept. With fewer than 20 rows nothing is removed.
                int delete_cnt = m_arrLoadLogString.Count / 20;
                if (delete_cnt > 0)
                    m_arrLoadLogString.RemoveRange(m_arrLoadLogString.Count - delete_cnt - 1, delete_cnt);
                MessageBox.Show(Language.LS(IDS_ERR_MEMORY), IniControl.LoadAppName());    

                // False travels up through AddLoadLogStream to LoadSearchFiles. There it ends the
                // whole file loop, so later files are not read after a memory failure.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Receives the file's last line from ReadEndLine and returns its field LOG_FPS_TIME
        /// without the trailing newline. The split is not capped here, and leading spaces are kept,
        /// while AddLoadLogString trims them. The end stamp is therefore compared exactly as it
        /// appears in the file.
        /// </summary>
        private string SubstringLinetoTime( string sLine )
		{
			char[] ch = { ',' };
			string[] strClmn = sLine.Split(ch);
			// A line with fewer than LOG_FPS_TIME + 1 fields yields an empty time. Empty text
			// sorts before any stamp, so the end-time half of the file time check cannot match.
			if (strClmn.Length <= LOG_FPS_TIME)
			{
				return "";
			}
             else
             {
                  Console.WriteLine("Form1 Normal SubstringLinetoTime" + strClmn[LOG_FPS_TIME]);
             }

             return strClmn[LOG_FPS_TIME].Trim('\n');
        }

        /// <summary>
        /// LoadSearchFiles calls this at the start of every search, so the folder is looked up
        /// again through MyRegistry each time, not cached in the form.
        /// </summary>
        public string GetLogDir()
        {
            return MyRegistry.GetLogDir();
        }

        /// <summary>
        /// This runs on the worker thread started in Search. The two Invoke calls run the before
        /// and after steps synchronously on the UI thread, so the form is disabled before files are
        /// read and the chart is drawn only after all files are loaded.
        /// </summary>
        public void run()
        {
            Dele Search_Before_Dele = new Dele(Search_Before);
            this.Invoke(Search_Before_Dele);
            LoadSearchFiles();

            Dele Search_After_Dele = new Dele(Search_After);
            this.Invoke(Search_After_Dele);
        }

        private void Search_Before()
        {
            // The whole form is disabled while files load on the worker thread, so no handler can
            // touch the chart or the row list meanwhile.
            this.Enabled = false;

            g_LoadRef = 0;
        }
        /// <summary>
        /// A step that would push the bar past 100 is ignored. For example, with the bar at 90,
        /// adding 20 does nothing.
        /// </summary>
        private void Progress_ProgressFPSLV( int nProgressVal )
        {
            // The sum is tested first, so a step that would overshoot is dropped whole, not
            // clipped. Setting Value above the bar's maximum of 100 would throw
            // ArgumentOutOfRangeException.
            int ntempVal = progressBarFPSLV.Value + nProgressVal;

            if (ntempVal > 100)
                return;

            if (progressBarFPSLV.Value < 100)
                progressBarFPSLV.Value += nProgressVal;
            // This sleeps on the calling thread for every step, including skipped-over ones that
            // reach this line. On the UI thread, each call freezes the window for half a second.
            Thread.Sleep(500);            
        }

        /// <summary>
        /// With two graphs the bar gets 20 + 20 + 20 here, then 10 + 10 + 20 in DrawGraph, for
        /// exactly 100. With one graph it stops at 90.
        /// </summary>
        private void Search_After()
        {
            // Search_After runs on the UI thread through Invoke, so the window cannot repaint
            // until it returns. DoEvents after each step lets the bar redraw, and each step also
            // sleeps half a second inside Progress_ProgressFPSLV.
            Progress_ProgressFPSLV(20);
            Application.DoEvents();

            // Graphs are rebuilt from the freshly loaded rows. Any left from an earlier draw are
            // removed first.
            m_objGraphs.Clear();
            // The rows were written by the worker thread before it called Invoke, and that thread
            // waits for this method to return, so reading the list here takes no lock.
            PopulateGraphArray();
            
            Progress_ProgressFPSLV(20);
            Application.DoEvents();

            // No graph means no row had the TotalFPS or Bandwidth type for that day. The chart is
            // cleared so stale series from an earlier search are not left on screen.
            if (m_objGraphs.Count == 0)
            {
                // After ClearChart the chart has no areas. Search hid chart1 earlier and it stays
                // hidden on this path. The view controls also stay disabled, because
                // UpdateGraphViewGroup disabled them while the graph list was empty.
                ClearChart();
                this.Enabled = true;
                progressBarFPSLV.Hide();
                // This text is a fixed English string, not a string-table entry, so it does not
                // follow the language setting.
                System.Windows.Forms.MessageBox.Show("No Log data Available for selected Date", IniControl.LoadAppName());
                return;
            }

            // The chart areas and series are rebuilt for every search. DrawGraph looks them up by
            // name, so it must run after this call.
            InitializeChart();
            Progress_ProgressFPSLV(20);
            Application.DoEvents();
            DrawGraph();

            progressBarFPSLV.Hide();
            this.Enabled = true;
            // Clearing the flag only after DrawGraph has set the radios and check boxes keeps
            // their handlers from running during drawing. It is cleared only on this path, not on
            // the empty-result return above.
            bSearchFPS = false;

            
            // DataBindXY copies the values into the series' points, so the graph data is no longer
            // needed once drawing is done.
            m_objGraphs.Clear();

        }

        /// <summary>
        /// Series, legends and areas are all removed. Any name lookup on chart1 throws until
        /// InitializeChart adds them again.
        /// </summary>
        private void ClearChart()
        {
            chart1.Series.Clear();
            chart1.Legends.Clear();
            chart1.ChartAreas.Clear();
        }

        /// <summary>
        /// Every series is tied to an area by the area names "TotalFPS" and "Bandwidth". The
        /// handlers find series by the names set here, so renaming any of them breaks those lookups
        /// at run time.
        /// </summary>
        private void InitializeChart()
        {
            // ClearChart runs first so the names below can be added again. Adding an area or
            // series whose name already exists makes the chart's named collection throw.
            ClearChart();

            // New objects replace the fields on every call. The previous ones were detached by
            // ClearChart and are no longer referenced by the chart.
            chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            series6 = new System.Windows.Forms.DataVisualization.Charting.Series();

            // These colors repeat the form's background of 229, 232, 239, so the chart blends into
            // the window.
            chart1.BackColor = Color.FromArgb(229, 232, 239);
            chart1.BorderlineColor = Color.FromArgb(229, 232, 239);

            chartArea1.Name = "TotalFPS";
            chartArea2.Name = "Bandwidth";

            chartArea1.BackColor = Color.FromArgb(229, 232, 239);
            chartArea2.BackColor = Color.FromArgb(229, 232, 239);

            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.ChartAreas.Add(chartArea2);

            // The chart is placed at the same position the designer gives it.
            this.chart1.Location = new System.Drawing.Point(16, 154);
            this.chart1.Name = "chart1";
            
            // Spline is only the starting type. DrawGraph switches each filled series to Line, so
            // a series whose log type had no graph keeps Spline and simply has no points.
            series1.ChartArea = "TotalFPS";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.Name = "Device_TFPS";

            series2.ChartArea = "TotalFPS";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series2.Name = "PELSALIAReceived_TFPS";

            series3.ChartArea = "TotalFPS";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series3.Name = "Renderer_TFPS";

            series4.ChartArea = "Bandwidth";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series4.Name = "Device_BW";

            series5.ChartArea = "Bandwidth";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series5.Name = "PELSALIAReceived_BW";

            series6.ChartArea = "Bandwidth";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series6.Name = "Renderer_BW";

            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Series.Add(series4);
            this.chart1.Series.Add(series5);
            this.chart1.Series.Add(series6);

            this.chart1.TabIndex = 4;
            this.chart1.Text = "chart1";

            this.chart1.Visible = true;
            // Both areas start hidden. DrawGraph and the radio handlers decide which one to show.
            this.chart1.ChartAreas["TotalFPS"].Visible = false;
            this.chart1.ChartAreas["Bandwidth"].Visible = false;
        }

        /// <summary>
        /// Runs on the UI thread from Search_After, after InitializeChart. For each Graph it binds
        /// the three stage lists to the matching named series, inserts gap points and sorts, then
        /// shows the TotalFPS area and sets the view controls. It adds 10 to the bar per graph and
        /// 20 at the end.
        /// </summary>
        private void DrawGraph()
        {
            // The list holds the graphs in the order their types first appeared in the rows. The
            // order does not change the result, because each type name leads to its own three
            // series.
            ArrayList arr = m_objGraphs.GetGraphs();

            // Both areas stay hidden while points are bound. Only the TotalFPS area is made
            // visible after the loop.
            this.chart1.ChartAreas["TotalFPS"].Visible = false;
            this.chart1.ChartAreas["Bandwidth"].Visible = false;

            // Each Graph fills only the three series of its own type. If a type has no graph, its
            // series stay empty but still exist, so the handlers can still switch to it.
            for (int i = 0; i < arr.Count; i++)
            {
                // A Graph whose name matches neither "TotalFPS" nor "Bandwidth" falls through both
                // branches. Its stages are then drawn nowhere and only its share of the progress
                // steps is lost.
                if (((Graph)arr[i]).GraphName.CompareTo("TotalFPS") == 0)
                {
                    // DateTime as the X value type makes the chart read the bound dDateTime values
                    // as dates, which the HH:mm:ss tooltip and axis label formats rely on.
                    this.chart1.Series["Device_TFPS"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                    // Line replaces the Spline type set in InitializeChart, so consecutive points
                    // are joined by straight segments.
                    this.chart1.Series["Device_TFPS"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                    this.chart1.Series["Device_TFPS"].Color = Color.FromArgb(0, 87, 148);
                    // The tooltip shows the point time as hours, minutes and seconds and the value
                    // in number format.
                    this.chart1.Series["Device_TFPS"].ToolTip = "#VALX{HH:mm:ss}, #VALY{N}";
                    // DataBindXY reads the members dDateTime for X and dParam for Y from each
                    // element by name. Those member names have to stay on the element type that
                    // the stage lists hold.
                    ArrayList deviceArr = ((Graph)arr[i]).GetDeviceStage();
                    this.chart1.Series["Device_TFPS"].Points.DataBindXY(deviceArr, "dDateTime", deviceArr, "dParam");
                    // Any gap of more than one minute between points gets an empty point, so the
                    // line breaks instead of joining across missing log time.
                    this.chart1.DataManipulator.InsertEmptyPoints(1.0, System.Windows.Forms.DataVisualization.Charting.IntervalType.Minutes, "Device_TFPS");
                    // The sort runs after gap filling so the inserted empty points fall in time
                    // order with the real ones.
                    this.chart1.DataManipulator.Sort(System.Windows.Forms.DataVisualization.Charting.PointSortOrder.Descending, "X",
                                                chart1.Series["Device_TFPS"]);

                    // The Received stage repeats the same four steps with GetNIRecvdStage. For
                    // example, with points at 10:00 and 10:03, empty points fill the missing
                    // one-minute slots between them, so the line has a gap there.
                    this.chart1.Series["PELSALIAReceived_TFPS"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                    this.chart1.Series["PELSALIAReceived_TFPS"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                    this.chart1.Series["PELSALIAReceived_TFPS"].Color = Color.FromArgb(190, 132, 96);
                    this.chart1.Series["PELSALIAReceived_TFPS"].ToolTip = "#VALX{HH:mm:ss}, #VALY{N}";
                    ArrayList pelsaliaRevArr = ((Graph)arr[i]).GetNIRecvdStage();
                    this.chart1.Series["PELSALIAReceived_TFPS"].Points.DataBindXY(pelsaliaRevArr, "dDateTime", pelsaliaRevArr, "dParam");
                    this.chart1.DataManipulator.InsertEmptyPoints(1.0, System.Windows.Forms.DataVisualization.Charting.IntervalType.Minutes, "PELSALIAReceived_TFPS");
                    this.chart1.DataManipulator.Sort(System.Windows.Forms.DataVisualization.Charting.PointSortOrder.Descending, "X",
                                                chart1.Series["PELSALIAReceived_TFPS"]);

                    // The third stage uses its own color. The legend removed by ClearChart is
                    // never added again, so color is the only thing on the chart that tells the
                    // three lines apart.
                    this.chart1.Series["Renderer_TFPS"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                    this.chart1.Series["Renderer_TFPS"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                    this.chart1.Series["Renderer_TFPS"].Color = Color.FromArgb(171, 171, 116);
                    this.chart1.Series["Renderer_TFPS"].ToolTip = "#VALX{HH:mm:ss}, #VALY{N}";
                    ArrayList renderArr = ((Graph)arr[i]).GetRendererStage();
                    this.chart1.Series["Renderer_TFPS"].Points.DataBindXY(renderArr, "dDateTime", renderArr, "dParam");
                    this.chart1.DataManipulator.InsertEmptyPoints(1.0, System.Windows.Forms.DataVisualization.Charting.IntervalType.Minutes, "Renderer_TFPS");
                    this.chart1.DataManipulator.Sort(System.Windows.Forms.DataVisualization.Charting.PointSortOrder.Descending, "X",
                                                chart1.Series["Renderer_TFPS"]);

                    Progress_ProgressFPSLV(10);
                    Application.DoEvents();
                }
                else if (((Graph)arr[i]).GraphName.CompareTo("Bandwidth") == 0)
                {
                    // The Bandwidth branch fills Device_BW, PELSALIAReceived_BW and Renderer_BW
                    // with the same colors as their TotalFPS twins, so each stage keeps one color
                    // in both views.
                    this.chart1.Series["Device_BW"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                    this.chart1.Series["Device_BW"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                    this.chart1.Series["Device_BW"].Color = Color.FromArgb(0, 87, 148);
                    this.chart1.Series["Device_BW"].ToolTip = "#VALX{HH:mm:ss}, #VALY{N}";
                    ArrayList deviceArr = ((Graph)arr[i]).GetDeviceStage();
                    this.chart1.Series["Device_BW"].Points.DataBindXY(deviceArr, "dDateTime", deviceArr, "dParam");
                    this.chart1.DataManipulator.InsertEmptyPoints(1.0, System.Windows.Forms.DataVisualization.Charting.IntervalType.Minutes, "Device_BW");
                    this.chart1.DataManipulator.Sort(System.Windows.Forms.DataVisualization.Charting.PointSortOrder.Descending, "X",
                                                chart1.Series["Device_BW"]);

                    this.chart1.Series["PELSALIAReceived_BW"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                    this.chart1.Series["PELSALIAReceived_BW"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                    this.chart1.Series["PELSALIAReceived_BW"].Color = Color.FromArgb(190, 132, 96);
                    this.chart1.Series["PELSALIAReceived_BW"].ToolTip = "#VALX{HH:mm:ss}, #VALY{N}";
                    ArrayList pelsaliaRevArr = ((Graph)arr[i]).GetNIRecvdStage();
                    this.chart1.Series["PELSALIAReceived_BW"].Points.DataBindXY(pelsaliaRevArr, "dDateTime", pelsaliaRevArr, "dParam");
                    this.chart1.DataManipulator.InsertEmptyPoints(1.0, System.Windows.Forms.DataVisualization.Charting.IntervalType.Minutes, "PELSALIAReceived_BW");
                    this.chart1.DataManipulator.Sort(System.Windows.Forms.DataVisualization.Charting.PointSortOrder.Descending, "X",
                                                chart1.Series["PELSALIAReceived_BW"]);

                    this.chart1.Series["Renderer_BW"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                    this.chart1.Series["Renderer_BW"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                    this.chart1.Series["Renderer_BW"].Color = Color.FromArgb(171, 171, 116);
                    this.chart1.Series["Renderer_BW"].ToolTip = "#VALX{HH:mm:ss}, #VALY{N}";
                    ArrayList renderArr = ((Graph)arr[i]).GetRendererStage();
                    this.chart1.Series["Renderer_BW"].Points.DataBindXY(renderArr, "dDateTime", renderArr, "dParam");
                    this.chart1.DataManipulator.InsertEmptyPoints(1.0, System.Windows.Forms.DataVisualization.Charting.IntervalType.Minutes, "Renderer_BW");
                    this.chart1.DataManipulator.Sort(System.Windows.Forms.DataVisualization.Charting.PointSortOrder.Descending, "X",
                                                chart1.Series["Renderer_BW"]);

                    Progress_ProgressFPSLV(10);
                    Application.DoEvents();
                }
            }
            Progress_ProgressFPSLV(20);
            Application.DoEvents();

            // The TotalFPS view is shown first after every search, whatever was selected before.
            // The radios and check boxes below are set to match.
            this.chart1.ChartAreas["TotalFPS"].Visible = true;
            // Only the TotalFPS area gets axis titles and formats here. The Bandwidth area
            // receives its own the first time radioBW_CheckedChanged shows it.
            this.chart1.ChartAreas["TotalFPS"].AxisY.Title = "Count";
            // "##,#" groups thousands. A zero value shows as an empty label.
            this.chart1.ChartAreas["TotalFPS"].AxisY.LabelStyle.Format = "##,#";
            this.chart1.ChartAreas["TotalFPS"].AxisX.Title = "Time(HH:mm:ss)";
            this.chart1.ChartAreas["TotalFPS"].AxisX.LabelStyle.Format = "HH:mm:ss";            

            // Setting Checked here would normally fire the handlers. They return early because
            // bSearchFPS is still true at this point.
            this.radioTFPS.Enabled = true;
            this.radioTFPS.Checked = true;
            this.radioBW.Enabled = true;
            this.radioBW.Checked = false;

            // Checking all three boxes matches the series state after binding, where every series
            // is enabled. The Bandwidth series are enabled too, but their area is hidden, so only
            // the TotalFPS lines appear.
            this.checkSent.Enabled = true;
            this.checkSent.Checked = true;
            this.checkRecvd.Enabled = true;
            this.checkRecvd.Checked = true;
            this.checkRendr.Enabled = true;
            this.checkRendr.Checked = true;
        }

        /// <summary>
        /// At most one Graph is created per log type, on the first row of that type. The graphs
        /// keep the order in which their types first appear in the loaded rows.
        /// </summary>
        private void PopulateGraphArray()
        {
            bool TotalFPSDone = false;
            bool BandwidthDone = false;

            // A stored row has at least four fields, because shorter ones threw and were skipped
            // in AddLoadLogString. Field LOG_TYPE, index 0, is therefore always present.
            for ( int i = 0; i < m_arrLoadLogString.Count; i++)
            {
                char[] ch = { ',' };
                // The cast holds because AddLoadLogString stores nothing but the string[] produced
                // by Split.
                string[] strClmn = (string[])m_arrLoadLogString[i];

                // Only the two texts ChkFilter.FPS_LOG_TOTALFPS and ChkFilter.FPS_LOG_BANDWIDTH
                // start a graph. Rows of any other type can never create one.
                if (strClmn[LOG_TYPE].CompareTo(ChkFilter.FPS_LOG_TOTALFPS) == 0)
                {
					if ( !TotalFPSDone )
					{
						// The new Graph takes the row's own type text, which equals the constant
						// just compared.
						m_objGraphs.Attach(new Graph(strClmn[LOG_TYPE]));
						TotalFPSDone = true;
					}
                }
                else if (strClmn[LOG_TYPE].CompareTo(ChkFilter.FPS_LOG_BANDWIDTH) == 0)
                {
					if (!BandwidthDone)
					{
						m_objGraphs.Attach(new Graph(strClmn[LOG_TYPE]));
						BandwidthDone = true;
					}
                }

                // Rows seen before the first graph is created are not passed on. Once any graph
                // exists, every later row is passed to PopulateGraphStages, whatever its type.
                if (m_objGraphs.Count > 0)
                    m_objGraphs.PopulateGraphStages(strClmn);
            }
        }

        /// <summary>
        /// Old rows and graphs are dropped before the count check, so a refused search still leaves
        /// the chart and controls empty.
        /// </summary>
        private void Search()
        {
			// chart1 is hidden at the start of every search. Only InitializeChart makes it visible
			// again, so a search that finds nothing leaves it hidden.
			chart1.Visible = false;

            // LoadSearchFiles clears this list again on the worker thread. Clearing it here as
            // well means a refused search leaves nothing for button7_Click to export.
            m_arrLoadLogString.Clear();
            m_objGraphs.Clear();
            // The graph list has just been emptied, so this call always disables the five view
            // controls until DrawGraph enables them.
            UpdateGraphViewGroup();

            // The current time is recorded for every search, even one refused below.
            m_LogDateTime = System.DateTime.Now;

            // This counts the two graph-type radios. Zero only happens when neither is checked.
            if (CheckedFilterCnt() == 0)
            {
                MessageBox.Show(Language.LS(IDS_NIW_NO_TYPE_FILTER_SELECTED), IniControl.LoadAppName());             
                return;
            }

			// Log 검색 시 Progress
            progressBarFPSLV.Show();
            // Value is reset directly because Progress_ProgressFPSLV can only add to it.
            progressBarFPSLV.Value = 0;

            // A new foreground thread is made for each search. It keeps the process alive until
            // run returns. The form is disabled here, before the thread starts, and stays disabled
            // during that time, so a second search cannot start.
            this.Enabled = false;
            // ThreadStart wraps run, which takes no argument. The Thread object is kept only in a
            // local variable, so nothing joins or stops it after Start.
            ThreadStart threadStartMethod = new ThreadStart(this.run);
            Thread thread = new Thread(threadStartMethod);

            thread.Start();                
      
        }

        /// <summary>
        /// Writes the rows of the latest search to a file chosen in the save dialog, after a rough
        /// free-space check. Cancelling the dialog leaves everything unchanged.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // The filter offers only .TXT, but the rows written are those loaded from the CSV
            // logs.
            this.saveFileDialog1.Filter = "NET-i Log Files (*.TXT)|*.TXT";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FileMgr file = new FileMgr();

                // DriveInfo takes the root of the chosen path, such as "C:\", so the free-space
                // check is for the drive being written to.
                string sRootPath = Path.GetPathRoot(saveFileDialog1.FileName);
                DriveInfo di = new DriveInfo(sRootPath);

                long diskFreeSpace = di.AvailableFreeSpace;
                // The export size is estimated at 256 bytes per row. For example, 10,000 rows need
                // 2,560,000 bytes free on the target drive.
                if (m_arrLoadLogString.Count * 256 > diskFreeSpace)
                {
                    MessageBox.Show(Language.LS(IDS_NIW_NOT_ENOUGH_DISK_SPACE), IniControl.LoadAppName());

                    return;
                }

                // The success message appears only when WriteStream reports success. On failure
                // nothing is shown.
                if (file.WriteStream(m_arrLoadLogString, saveFileDialog1.FileName))                    
                    MessageBox.Show(Language.LS(IDS_NIW_BJ_25), IniControl.LoadAppName());

            }
        }

        /// <summary>
        /// The view controls follow whether any graph is loaded. The constructor calls this before
        /// any load, so they start disabled.
        /// </summary>
        private void UpdateGraphViewGroup()
        {
            if (m_objGraphs.Count == 0)
            {
                this.radioTFPS.Enabled = false;
                this.radioBW.Enabled = false;
                this.checkSent.Enabled = false;
                this.checkRecvd.Enabled = false;
                this.checkRendr.Enabled = false;
            }
            else
            {
                this.radioTFPS.Enabled = true;
                this.radioBW.Enabled = true;
                this.checkSent.Enabled = true;
                this.checkRecvd.Enabled = true;
                this.checkRendr.Enabled = true;
            }
        }

        /// <summary>
        /// Same listing rule as FindTextByDir_FPS, but it matches on "system" in the full path.
        /// </summary>
        public ArrayList FindTextByDir(object obj, String sFindExt)
        {
            // This is the same scan as FindTextByDir_FPS, with a case-sensitive test for "system"
            // in place of "fps".
            ArrayList arr = new ArrayList();
			try{
				DirectoryInfo dirs = new DirectoryInfo((String)obj);

				DirectoryInfo[] subDir = dirs.GetDirectories();
				FileInfo[] files = dirs.GetFiles();

                int i;
				foreach ( FileInfo fileInfo in files )
				{
                    // The test runs on the full path, so a folder name containing "system" makes
                    // every file directly inside it a candidate. "System" with a capital S does
                    // not match.
                    if (fileInfo.FullName.Contains("system"))
					{
						i = fileInfo.FullName.LastIndexOf(".");
						if ( i > -1 )
						{
							string sExt = fileInfo.FullName.Substring(i+1);
							if ( String.Compare(sExt, sFindExt, true) == 0 )
							{
								arr.Add( fileInfo.FullName );
							}
						}
					}
				}
			}
			catch ( Exception e )
			{
				// The error text is shown without a caption. Paths gathered before the exception
				// are still returned.
				MessageBox.Show( e.Message );
			}

            return arr;
        }

        /// <summary>
        /// Only files directly in the folder are listed. A file matches when "fps" appears anywhere
        /// in its full path, including folder names, and its extension equals sFindExt ignoring
        /// case. On an error the message is shown and the files found so far are returned.
        /// </summary>
        public ArrayList FindTextByDir_FPS(object obj, String sFindExt)
        {
            ArrayList arr = new ArrayList();
            try
            {
                // The folder arrives as object and is cast to String. Any other type throws
                // InvalidCastException, which the catch below turns into a message box.
                DirectoryInfo dirs = new DirectoryInfo((String)obj);

                DirectoryInfo[] subDir = dirs.GetDirectories();
                FileInfo[] files = dirs.GetFiles();

                int i;
                foreach (FileInfo fileInfo in files)
                {
                    // Contains is case-sensitive, so a path holding only "FPS" in capitals is not
                    // listed.
                    if (fileInfo.FullName.Contains("fps"))
                    {
                        // The last dot in the full path marks the extension. For "fps.a.csv" the
                        // text after it is "csv". A dot that appears only in a folder name yields
                        // text containing a backslash, which never matches.
                        i = fileInfo.FullName.LastIndexOf(".");
                        if (i > -1)
                        {
                            string sExt = fileInfo.FullName.Substring(i + 1);
                            // Passing true ignores case, so "CSV", "csv" and "Csv" all match the
                            // requested "CSV".
                            if (String.Compare(sExt, sFindExt, true) == 0)
                            {
                                arr.Add(fileInfo.FullName);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return arr;
        }
        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// e.Index is the position of the sorted column and e.Column.SortOrder its new order. Both
        /// are written to the console and then passed on.
        /// </summary>
        private void table1_EndSort(object sender, XPTable.Events.ColumnEventArgs e)
        {
            Console.WriteLine("Form1 : table1_EndSort Index{0} SortOrder{1}", e.Index, e.Column.SortOrder);
            // Keep track of which column was sorted last, and in what order
            SetSortOrder(e.Index, e.Column.SortOrder);
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // The flag keeps the view handlers from running until drawing has finished.
            // Search_After clears it only when graphs were drawn.
            bSearchFPS = true;
            Search();
        }

        /// <summary>
        /// A new date makes the drawn chart stale. The chart is cleared and the view controls are
        /// locked until the next search draws again.
        /// </summary>
        private void dateTimePicker5_ValueChanged(object sender, EventArgs e)
        {
            this.radioTFPS.Enabled = false;
            this.radioBW.Enabled = false;

            // The check boxes are reset to checked while still enabled. Their handlers run against
            // the old series, before ClearChart below removes them.
            this.checkSent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSent.Enabled = false;
            this.checkRecvd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRecvd.Enabled = false;
            this.checkRendr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRendr.Enabled = false;

            // After ClearChart no area or series exists. Only the locked radios and check boxes
            // keep the handlers from looking them up until the next search rebuilds them.
            ClearChart();
        }

        /// <summary>
        /// A view switch reuses the search's progress bar. Starting it at 0 lets the two steps of
        /// 50 in each radio handler end exactly at 100.
        /// </summary>
        private void InvokeLoadDlg()
        {
            progressBarFPSLV.Show();
            progressBarFPSLV.Value = 0;
            this.Enabled = false;
        }

        /// <summary>
        /// This undoes InvokeLoadDlg. Each handler pairs them, so the form is re-enabled when a
        /// view switch ends.
        /// </summary>
        private void RevokeLoadDlg()
        {
            progressBarFPSLV.Hide();            
            this.Enabled = true;
        }

        /// <summary>
        /// CheckedChanged fires on both radios when the choice moves. The one being unchecked only
        /// hides both areas and resets the check boxes. The newly checked one then shows its own
        /// area.
        /// </summary>
        private void radioTFPS_CheckedChanged(object sender, EventArgs e)
        {

            // This guard returns while DrawGraph sets Checked. It also returns after a search that
            // drew nothing, because bSearchFPS stays true in that case.
            if (bSearchFPS)
                return;

            this.chart1.ChartAreas["TotalFPS"].Visible = false;
            this.chart1.ChartAreas["Bandwidth"].Visible = false;

            if (radioTFPS.Checked)
            {
                InvokeLoadDlg();
                
                // The area was hidden two lines above, so this leaves the state unchanged.
                this.chart1.ChartAreas["Bandwidth"].Visible = false;

                // Two steps of 50 fill the bar. Each step also sleeps half a second inside
                // Progress_ProgressFPSLV, so a view switch takes about one second.
                Progress_ProgressFPSLV(50);
                Application.DoEvents();
                
                // These values match the ones DrawGraph sets, so the area looks the same whether a
                // search or this switch shows it.
                this.chart1.ChartAreas["TotalFPS"].AxisY.Title = "Count";
                this.chart1.ChartAreas["TotalFPS"].AxisY.LabelStyle.Format = "##,#";
                this.chart1.ChartAreas["TotalFPS"].AxisX.Title = "Time(HH:mm:ss)";
                this.chart1.ChartAreas["TotalFPS"].AxisX.LabelStyle.Format = "HH:mm:ss";

                Progress_ProgressFPSLV(50);
                Application.DoEvents();

                this.chart1.ChartAreas["TotalFPS"].Visible = true;
                // Only the three TotalFPS series are enabled, so Bandwidth values do not stretch
                // the Y axis.
                this.chart1.Series["Device_TFPS"].Enabled = true;
                this.chart1.Series["Device_BW"].Enabled = false;
                this.chart1.Series["PELSALIAReceived_TFPS"].Enabled = true;
                this.chart1.Series["PELSALIAReceived_BW"].Enabled = false;
                this.chart1.Series["Renderer_TFPS"].Enabled = true;
                this.chart1.Series["Renderer_BW"].Enabled = false;

                // The scale is recalculated after enabling the series, so the axis range fits only
                // the visible lines.
                this.chart1.ChartAreas["TotalFPS"].RecalculateAxesScale();

                RevokeLoadDlg();
            }
            // Setting each box to checked fires its handler, which enables that stage's series for
            // whichever radio is now checked. A box that was already checked does not fire, and
            // its series keep the state set above.
            this.checkSent.Enabled = true;
            this.checkSent.Checked = true;
            this.checkRecvd.Enabled = true;
            this.checkRecvd.Checked = true;
            this.checkRendr.Enabled = true;
            this.checkRendr.Checked = true;
        }

        private void radioBW_CheckedChanged(object sender, EventArgs e)
        {
            if (bSearchFPS)
                return;

            // This follows radioTFPS_CheckedChanged. When this radio loses its check, the run only
            // hides both areas and then resets the boxes.
            this.chart1.ChartAreas["TotalFPS"].Visible = false;
            this.chart1.ChartAreas["Bandwidth"].Visible = false;

            if (radioBW.Checked)
            {
                InvokeLoadDlg();
                
                this.chart1.ChartAreas["TotalFPS"].Visible = false;
                
                Progress_ProgressFPSLV(50);
                Application.DoEvents();

                // The Bandwidth area gets axis titles and formats only here, so it has none until
                // the first switch to it after a search.
                this.chart1.ChartAreas["Bandwidth"].AxisY.Title = "Bytes per seconds";
                this.chart1.ChartAreas["Bandwidth"].AxisY.LabelStyle.Format = "##,#";
                this.chart1.ChartAreas["Bandwidth"].AxisX.Title = "Time(HH:mm:ss)";
                this.chart1.ChartAreas["Bandwidth"].AxisX.LabelStyle.Format = "HH:mm:ss";

                Progress_ProgressFPSLV(50);
                Application.DoEvents();

                // This mirrors the TotalFPS branch: only the three Bandwidth series are enabled
                // before the scale is recalculated.
                this.chart1.ChartAreas["Bandwidth"].Visible = true;                
                this.chart1.Series["Device_TFPS"].Enabled = false;
                this.chart1.Series["Device_BW"].Enabled = true;
                this.chart1.Series["PELSALIAReceived_TFPS"].Enabled = false;
                this.chart1.Series["PELSALIAReceived_BW"].Enabled = true;
                this.chart1.Series["Renderer_TFPS"].Enabled = false;
                this.chart1.Series["Renderer_BW"].Enabled = true;

                this.chart1.ChartAreas["Bandwidth"].RecalculateAxesScale();

                RevokeLoadDlg();
            }
            // The boxes are reset whichever way the radio changed. A box that changes from
            // unchecked fires its handler, which enables that stage in the view now selected.
            this.checkSent.Enabled = true;
            this.checkSent.Checked = true;
            this.checkRecvd.Enabled = true;
            this.checkRecvd.Checked = true;
            this.checkRendr.Enabled = true;
            this.checkRendr.Checked = true;
        }

        private void checkSent_CheckedChanged(object sender, EventArgs e)
        {
            if (bSearchFPS)
                return;

            // One check box controls one stage in both views. Showing it for the current view
            // always hides its twin in the other view, so only one of the pair is enabled at a
            // time.
            if (checkSent.Checked)
            {
                // The else branch covers radioBW, since CheckedFilterCnt and DrawGraph leave one
                // of the two radios checked during normal use.
                if (radioTFPS.Checked)
                {
                    this.chart1.Series["Device_TFPS"].Enabled = true;
                    this.chart1.Series["Device_BW"].Enabled = false;
                    this.chart1.ChartAreas["TotalFPS"].RecalculateAxesScale();
                }
                else
                {
                    this.chart1.Series["Device_BW"].Enabled = true;
                    this.chart1.Series["Device_TFPS"].Enabled = false;
                    this.chart1.ChartAreas["Bandwidth"].RecalculateAxesScale();
                }
            }
            else
            {
                this.chart1.Series["Device_TFPS"].Enabled = false;
                this.chart1.Series["Device_BW"].Enabled = false;

                // The scale is recalculated even when hiding, so removing the tallest line shrinks
                // the Y range.
                if (radioTFPS.Checked)
                    this.chart1.ChartAreas["TotalFPS"].RecalculateAxesScale();
                else
                    this.chart1.ChartAreas["Bandwidth"].RecalculateAxesScale();
            }
        }

        private void checkRecvd_CheckedChanged(object sender, EventArgs e)
        {
            if (bSearchFPS)
                return;

            // This is the same rule as for the Sent stage, applied to the Received pair.
            if (checkRecvd.Checked)
            {
                if (radioTFPS.Checked)
                {
                    this.chart1.Series["PELSALIAReceived_TFPS"].Enabled = true;
                    this.chart1.Series["PELSALIAReceived_BW"].Enabled = false;
                    this.chart1.ChartAreas["TotalFPS"].RecalculateAxesScale();
                }
                else
                {
                    this.chart1.Series["PELSALIAReceived_BW"].Enabled = true;
                    this.chart1.Series["PELSALIAReceived_TFPS"].Enabled = false;
                    this.chart1.ChartAreas["Bandwidth"].RecalculateAxesScale();
                }
            }
            else
            {
                this.chart1.Series["PELSALIAReceived_BW"].Enabled = false;
                this.chart1.Series["PELSALIAReceived_TFPS"].Enabled = false;

                if (radioTFPS.Checked)
                    this.chart1.ChartAreas["TotalFPS"].RecalculateAxesScale();
                else
                    this.chart1.ChartAreas["Bandwidth"].RecalculateAxesScale();
            }
        }

        private void checkRendr_CheckedChanged(object sender, EventArgs e)
        {
            if (bSearchFPS)
                return;

            // This is the same rule as for the Sent stage, applied to the Rendered pair.
            if (checkRendr.Checked)
            {
                if (radioTFPS.Checked)
                {
                    this.chart1.Series["Renderer_TFPS"].Enabled = true;
                    this.chart1.Series["Renderer_BW"].Enabled = false;
                    this.chart1.ChartAreas["TotalFPS"].RecalculateAxesScale();
                }
                else
                {
                    this.chart1.Series["Renderer_BW"].Enabled = true;
                    this.chart1.Series["Renderer_TFPS"].Enabled = false;
                    this.chart1.ChartAreas["Bandwidth"].RecalculateAxesScale();
                }
            }
            else
            {
                this.chart1.Series["Renderer_BW"].Enabled = false;
                this.chart1.Series["Renderer_TFPS"].Enabled = false;

                if (radioTFPS.Checked)
                    this.chart1.ChartAreas["TotalFPS"].RecalculateAxesScale();
                else
                    this.chart1.ChartAreas["Bandwidth"].RecalculateAxesScale();
            }
        }

        /// <summary>
        /// Application.Exit raises FormClosing on open forms, so Form1_FormClosing still saves the
        /// window size and releases the language resources.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // The About dialog is modal, so this handler waits until it closes.
            FormAbout dlg = new FormAbout();

            dlg.ShowDialog();
        }

        private void logExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This form is passed to the dialog's constructor, so the dialog can reach public
            // members such as GetLogDir and m_arrLoadLogString. The dialog is modal.
            frmLogExport dlg = new frmLogExport( this );
            dlg.ShowDialog();
        }

        private bool ChkFileTime()
        {
            string sSearStartTime = GetSearchStartTime();

            return true;
        }

        private void TextChanged_texBox1(object sender, EventArgs e)
        {
            // The cast uses as, so a control that is not a TextBox leaves this handler doing
            // nothing. For example, typing "12a3" leaves "123", and a caret at 4 is moved to 3.
            TextBox tBox = sender as TextBox;
            if (tBox != null)
            {
                // The caret is saved before the text is rebuilt, because assigning Text moves it.
                int SelectionIndex = tBox.SelectionStart;
                String Formatted = String.Empty;
                foreach (char Character in tBox.Text.ToCharArray())
                {
                    // Only digits and control characters are kept, so pasted letters or symbols
                    // are removed.
                    if (Char.IsDigit(Character) || char.IsControl(Character))
                    Formatted += Character;
                }
                tBox.Text = Formatted;
                // The caret is clamped to the new length, because removed characters can leave the
                // old position past the end.
                tBox.SelectionStart = SelectionIndex <= tBox.Text.Length ? SelectionIndex : tBox.Text.Length;
            }
        }

        private String GetSearchDate()
        {
            // The slashes are escaped so they are written as literal '/'. An unescaped '/' would
            // print the culture's date separator, and the text comparisons against file stamps
            // would then fail on other locales.
            string sDate = dateTimePicker5.Value.ToString("yyyy\\/MM\\/dd");
            Console.WriteLine(sDate);
            return sDate;
        }

        private String GetSearchStartTime()
        {
            // The day window is built as text and compared as text against log stamps. The format
            // must stay "yyyy/MM/dd HH:mm:ss" on both sides.
            string sDate = dateTimePicker5.Value.ToString("yyyy\\/MM\\/dd") + " 00:00:00";
            Console.WriteLine(sDate);
            return sDate;
        }

        private String GetSearchEndTime()
        {
            // For 24 October 2013, the window runs from "2013/10/24 00:00:00" to "2013/10/24
            // 23:59:59", and both strings have the same fixed width.
            string sDate = dateTimePicker5.Value.ToString("yyyy\\/MM\\/dd") + " 23:59:59";
            Console.WriteLine(sDate);
            return sDate;
        }

        private string GetFileNameTime(string sFileName)
        {
            // The name is expected to end in a 14-digit stamp followed by a 4-character extension.
            // For example, "...fps_20131024115232.CSV" has "20131024115232.CSV" as its last 18
            // characters, and the first 14 of those, "20131024115232", are returned. A path
            // shorter than 18 characters throws ArgumentOutOfRangeException.
            return sFileName.Substring(sFileName.Length - 18, 14);
        }

        private string StringtoTimeType( string str )
        {
            //string TimeType string format 2013/10/24 11:52:32
            // Delete String front blank of first character
            string substr = str.TrimStart(' ');
            // Insertions go from the highest index down, so each earlier index still points into
            // the untouched digits. For example, "20131024115232" becomes "201310241152:32", then
            // "2013102411:52:32", then "20131024 11:52:32", then "201310/24 11:52:32", and finally
            // "2013/10/24 11:52:32". Input of 12 characters or fewer is returned trimmed but
            // otherwise unchanged.
            if (substr.Length > 12)
            {
                substr = substr.Insert(12, ":");
                substr = substr.Insert(10, ":");
                substr = substr.Insert(8, " ");
                substr = substr.Insert(6, "/");
                substr = substr.Insert(4, "/");
            }
            return substr;
        }
        private string SubStringTimetoDay( string str )
        {
            // This keeps the "yyyy/MM/dd" part of a converted stamp, for example "2013/10/24" from
            // "2013/10/24 11:52:32". Any string shorter than 10 characters throws here.
            return str.Substring(0, 10);
        }

        /// <summary>
        /// For a file stamped 20131024115232 and a picked date of 24 October 2013, both sides read
        /// "2013/10/24". Both comparisons give 0 and the file passes, while a file stamped
        /// 20131025... fails the second test.
        /// </summary>
        private bool ChkFileDate(String sFileName, bool flag = false)
        { 
            // The day from the file name is compared as text with the search day. This works only
            // because both sides are zero-padded and fixed-width, so text order matches calendar
            // order.
            string sFileNameDay   = SubStringTimetoDay( StringtoTimeType(GetFileNameTime(sFileName)) );


            // Both branches run the same test, so the result does not depend on flag. A file
            // passes only when its name day equals the picked day, because the start and end of
            // the search share one date.
            if (flag)
            {
                if (SubStringTimetoDay(GetSearchStartTime()).CompareTo(sFileNameDay) <= 0 &&
                    SubStringTimetoDay(GetSearchEndTime()).CompareTo(sFileNameDay) >= 0
                    )
                {
                    return true;
                }
            }
            else
            {
                if (SubStringTimetoDay(GetSearchStartTime()).CompareTo(sFileNameDay) <= 0 &&
                    SubStringTimetoDay(GetSearchEndTime()).CompareTo(sFileNameDay) >= 0
                    )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the file's start or end stamp falls inside the picked day, from
        /// 00:00:00 to 23:59:59. All four tests compare "yyyy/MM/dd HH:mm:ss" text, so both
        /// arguments must already be in that exact form. The flag argument is not read.
        /// </summary>
        private bool ChkFileTime( string sFileStartTime, string sFileEndTime, bool flag = false )
        {
            // For example, a file starting at "2013/10/23 23:50:00" whose last stamp is
            // "2013/10/24 00:10:00" fails the first test but passes the second for 24 October. Its
            // lines then go on to the row check.
            if (GetSearchStartTime().CompareTo(sFileStartTime) <= 0 &&
                GetSearchEndTime().CompareTo(sFileStartTime) >= 0
                )
            {
                return true;
            }
            else if (GetSearchStartTime().CompareTo(sFileEndTime) <= 0 &&
                GetSearchEndTime().CompareTo(sFileEndTime) >= 0
                )
            {
                return true;
            }
            else if (sFileStartTime.CompareTo(GetSearchStartTime()) <= 0 &&
               sFileStartTime.CompareTo(GetSearchEndTime()) >= 0
               )
            {
                return true;
            }
            else if (sFileEndTime.CompareTo(GetSearchStartTime()) <= 0 && 
                sFileEndTime.CompareTo(GetSearchEndTime()) >= 0
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The radios are counted as type filters. In normal use one is always checked, so the
        /// count is 1.
        /// </summary>
        private int CheckedFilterCnt()
        {
            int cntChecked = 0;

            if ( radioTFPS.Checked )
                cntChecked++;

            if ( radioBW.Checked )
                cntChecked++;
            
            return cntChecked;
        }

        private bool CheckFilter_FPS( string sText )
        {
            return true;
        }

        /// <summary>
        /// Forwards to Language.LS. The constructor and the handlers use both spellings for the
        /// same lookup.
        /// </summary>
        private string LS( int idx )
        {
            return Language.LS(idx);
        }

        private void ChangeLanguage()
        {
            // The menu headers are reached by position, so File must stay first and Help second in
            // menuStrip1.
            this.menuStrip1.Items[0].Text = LS(IDS_FILE);
            // Only the Exit and About items are relabelled here by field.
            // logExportToolStripMenuItem gets its text in the constructor.
            this.toolStripMenuItem2.Text = LS(IDS_NIW_EXIT2);
            this.menuStrip1.Items[1].Text = LS(IDS_HELP);
            this.toolStripMenuItem5.Text = LS(IDS_ABOUT);
        }

        /// <summary>
        /// Components such as the error provider are owned by the container and released with it.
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
        /// Builds every control, sets its position, anchors and images, and attaches each event
        /// handler used above. These += lines are the only link from the controls to their
        /// handlers, so renaming a handler means changing its line here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.columnModel1 = new XPTable.Models.ColumnModel();
            this.textColumn8 = new XPTable.Models.NumberColumn();
            this.textColumn9 = new XPTable.Models.TextColumn();
            this.textColumn17 = new XPTable.Models.TextColumn();
            this.textColumn10 = new XPTable.Models.TextColumn();
            this.textColumn15 = new XPTable.Models.TextColumn();
            this.textColumn11 = new XPTable.Models.TextColumn();
            this.textColumn12 = new XPTable.Models.TextColumn();
            this.textColumn13 = new XPTable.Models.TextColumn();
            this.textColumn16 = new XPTable.Models.TextColumn();
            this.textColumn14 = new XPTable.Models.TextColumn();
            this.tableModel1 = new XPTable.Models.TableModel();
            this.textColumn7 = new XPTable.Models.TextColumn();
            this.textColumn6 = new XPTable.Models.TextColumn();
            this.textColumn5 = new XPTable.Models.TextColumn();
            this.textColumn1 = new XPTable.Models.TextColumn();
            this.textColumn2 = new XPTable.Models.TextColumn();
            this.textColumn3 = new XPTable.Models.TextColumn();
            this.textColumn4 = new XPTable.Models.TextColumn();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.logExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.button9 = new System.Windows.Forms.Button();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.progressBarFPSLV = new System.Windows.Forms.ProgressBar();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.radioTFPS = new System.Windows.Forms.RadioButton();
            this.radioBW = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkRecvd = new System.Windows.Forms.CheckBox();
            this.checkRendr = new System.Windows.Forms.CheckBox();
            this.checkSent = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // columnModel1
            // 
            this.columnModel1.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumn8,
            this.textColumn9,
            this.textColumn17,
            this.textColumn10,
            this.textColumn15,
            this.textColumn11,
            this.textColumn12,
            this.textColumn13,
            this.textColumn16,
            this.textColumn14});
            // 
            // textColumn8
            // 
            this.textColumn8.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.textColumn8.Editable = false;
            this.textColumn8.Format = "";
            this.textColumn8.Maximum = new decimal(new int[] {
            -94967296,
            0,
            0,
            0});
            this.textColumn8.Text = "번호";
            // 
            // textColumn9
            // 
            this.textColumn9.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.textColumn9.Editable = false;
            this.textColumn9.Text = "날짜/시간";
            // 
            // textColumn17
            // 
            this.textColumn17.Alignment = XPTable.Models.ColumnAlignment.Center;
            this.textColumn17.Editable = false;
            this.textColumn17.Text = "날짜/시간(리모트)";
            // 
            // textColumn10
            // 
            this.textColumn10.Editable = false;
            this.textColumn10.Text = "타입";
            // 
            // textColumn15
            // 
            this.textColumn15.Editable = false;
            this.textColumn15.Text = "항목";
            // 
            // textColumn11
            // 
            this.textColumn11.Editable = false;
            this.textColumn11.Text = "구분";
            // 
            // textColumn12
            // 
            this.textColumn12.Editable = false;
            this.textColumn12.Text = "사용자";
            // 
            // textColumn13
            // 
            this.textColumn13.Editable = false;
            this.textColumn13.Text = "디바이스";
            // 
            // textColumn16
            // 
            this.textColumn16.Editable = false;
            this.textColumn16.Text = "결과";
            // 
            // textColumn14
            // 
            this.textColumn14.Editable = false;
            this.textColumn14.Text = "내용";
            // 
            // textColumn7
            // 
            this.textColumn7.Text = "내용";
            // 
            // textColumn6
            // 
            this.textColumn6.Text = "디바이스";
            // 
            // textColumn5
            // 
            this.textColumn5.Text = "사용자";
            // 
            // textColumn1
            // 
            this.textColumn1.Text = "번호";
            // 
            // textColumn2
            // 
            this.textColumn2.Text = "날짜/시간";
            // 
            // textColumn3
            // 
            this.textColumn3.Text = "타입";
            // 
            // textColumn4
            // 
            this.textColumn4.Text = "구분";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(232)))), ((int)(((byte)(239)))));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(685, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItem2.Text = "Exit";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.logExportToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItem5.Text = "about";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // logExportToolStripMenuItem
            // 
            this.logExportToolStripMenuItem.Name = "logExportToolStripMenuItem";
            this.logExportToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.logExportToolStripMenuItem.Text = "Log export";
            this.logExportToolStripMenuItem.Click += new System.EventHandler(this.logExportToolStripMenuItem_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(287, 48);
            this.button9.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(56, 21);
            this.button9.TabIndex = 0;
            this.button9.Text = "Search";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // dateTimePicker5
            // 
            this.dateTimePicker5.CustomFormat = "MMMM dd, yyyy - dddd";
            this.dateTimePicker5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker5.Location = new System.Drawing.Point(143, 48);
            this.dateTimePicker5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.Size = new System.Drawing.Size(136, 20);
            this.dateTimePicker5.TabIndex = 3;
            this.dateTimePicker5.ValueChanged += new System.EventHandler(this.dateTimePicker5_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(14, 49);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "Date";
            // 
            // progressBarFPSLV
            // 
            this.progressBarFPSLV.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressBarFPSLV.Location = new System.Drawing.Point(283, 280);
            this.progressBarFPSLV.MaximumSize = new System.Drawing.Size(100, 23);
            this.progressBarFPSLV.MinimumSize = new System.Drawing.Size(100, 23);
            this.progressBarFPSLV.Name = "progressBarFPSLV";
            this.progressBarFPSLV.Size = new System.Drawing.Size(100, 23);
            this.progressBarFPSLV.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarFPSLV.TabIndex = 2;
            this.progressBarFPSLV.Visible = false;
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(232)))), ((int)(((byte)(239)))));
            this.chart1.BackSecondaryColor = System.Drawing.Color.White;
            this.chart1.Location = new System.Drawing.Point(16, 154);
            this.chart1.MinimumSize = new System.Drawing.Size(655, 300);
            this.chart1.Name = "chart1";
            this.chart1.Padding = new System.Windows.Forms.Padding(3);
            this.chart1.Size = new System.Drawing.Size(655, 300);
            this.chart1.TabIndex = 0;
            // 
            // radioTFPS
            // 
            this.radioTFPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioTFPS.AutoSize = true;
            this.radioTFPS.Checked = true;
            this.radioTFPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioTFPS.Location = new System.Drawing.Point(35, 479);
            this.radioTFPS.Name = "radioTFPS";
            this.radioTFPS.Size = new System.Drawing.Size(75, 19);
            this.radioTFPS.TabIndex = 4;
            this.radioTFPS.TabStop = true;
            this.radioTFPS.Text = "TotalFPS";
            this.radioTFPS.UseVisualStyleBackColor = true;
            this.radioTFPS.CheckedChanged += new System.EventHandler(this.radioTFPS_CheckedChanged);
            // 
            // radioBW
            // 
            this.radioBW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioBW.AutoSize = true;
            this.radioBW.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBW.Location = new System.Drawing.Point(133, 479);
            this.radioBW.Name = "radioBW";
            this.radioBW.Size = new System.Drawing.Size(83, 19);
            this.radioBW.TabIndex = 5;
            this.radioBW.Text = "Bandwidth";
            this.radioBW.UseVisualStyleBackColor = true;
            this.radioBW.CheckedChanged += new System.EventHandler(this.radioBW_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "Graph";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = global::FPSLogViewer.Properties.Resources.LineSeperatorImg;
            this.pictureBox2.Location = new System.Drawing.Point(19, 82);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(652, 12);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::FPSLogViewer.Properties.Resources.FPSMonitorDiagram;
            this.pictureBox1.Location = new System.Drawing.Point(15, 521);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(656, 124);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // checkRecvd
            // 
            this.checkRecvd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkRecvd.AutoSize = true;
            this.checkRecvd.Checked = true;
            this.checkRecvd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRecvd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkRecvd.ForeColor = System.Drawing.Color.Black;
            this.checkRecvd.Image = global::FPSLogViewer.Properties.Resources.ReceivedIcon;
            this.checkRecvd.Location = new System.Drawing.Point(441, 479);
            this.checkRecvd.Name = "checkRecvd";
            this.checkRecvd.Size = new System.Drawing.Size(94, 19);
            this.checkRecvd.TabIndex = 8;
            this.checkRecvd.Text = "Received";
            this.checkRecvd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkRecvd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkRecvd.UseVisualStyleBackColor = true;
            this.checkRecvd.CheckedChanged += new System.EventHandler(this.checkRecvd_CheckedChanged);
            // 
            // checkRendr
            // 
            this.checkRendr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkRendr.AutoSize = true;
            this.checkRendr.Checked = true;
            this.checkRendr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRendr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkRendr.ForeColor = System.Drawing.Color.Black;
            this.checkRendr.Image = global::FPSLogViewer.Properties.Resources.RenderedIcon;
            this.checkRendr.Location = new System.Drawing.Point(559, 479);
            this.checkRendr.Name = "checkRendr";
            this.checkRendr.Size = new System.Drawing.Size(98, 19);
            this.checkRendr.TabIndex = 7;
            this.checkRendr.Text = "Rendered";
            this.checkRendr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkRendr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkRendr.UseVisualStyleBackColor = true;
            this.checkRendr.CheckedChanged += new System.EventHandler(this.checkRendr_CheckedChanged);
            // 
            // checkSent
            // 
            this.checkSent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkSent.AutoSize = true;
            this.checkSent.Checked = true;
            this.checkSent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkSent.ForeColor = System.Drawing.Color.Black;
            this.checkSent.Image = global::FPSLogViewer.Properties.Resources.SentIcon;
            this.checkSent.Location = new System.Drawing.Point(335, 480);
            this.checkSent.MinimumSize = new System.Drawing.Size(68, 20);
            this.checkSent.Name = "checkSent";
            this.checkSent.Size = new System.Drawing.Size(68, 20);
            this.checkSent.TabIndex = 6;
            this.checkSent.Text = "Sent";
            this.checkSent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkSent.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkSent.UseVisualStyleBackColor = true;
            this.checkSent.CheckedChanged += new System.EventHandler(this.checkSent_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(232)))), ((int)(((byte)(239)))));
            this.ClientSize = new System.Drawing.Size(685, 659);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radioTFPS);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.checkRecvd);
            this.Controls.Add(this.radioBW);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.checkRendr);
            this.Controls.Add(this.progressBarFPSLV);
            this.Controls.Add(this.checkSent);
            this.Controls.Add(this.dateTimePicker5);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MinimumSize = new System.Drawing.Size(701, 697);
            this.Name = "Form1";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text = "FPS Log Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
