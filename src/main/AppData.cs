using data;
using form;
using game;
using java.util;
using kairo.unity.ui;
using kairo.unity.util;

namespace main
{
	public partial class AppData
	{
		public const int APPLI_VERSION = 102;
		
		public const int REGIST_WAIT = 30;

		public const int FORMID_BOOT = 0;
		public const int FORMID_TITLE = 1;
		public const int FORMID_RANK = 2;
		public const int FORMID_SUB = 3;
		public const int FORMID_DEBUG = 4;
		public const int FORMID_PRINT = 5;
		public const int FORMID_GAME = 6;
		public const int FORMID_TOWN = 7;
		
		/* Form(画面)クラス */
		public BootForm frmBoot_;
		public TitleForm frmTitle_;
		public GameForm frmGame_;
		public TownForm frmTown_;
		
		/* リソースマネージャ */
		public ResourceManager resCom_;
		public ResourceManager resMapChip_;
		public ResourceManager resMapChipTown_;
		public ResourceManager resMapChipNight_;
		public ResourceManager resMapChipTownNight_;
		public ResourceManager resEffect_;
		public ResourceManager resHuman_;
		public ResourceManager resClerk_;
		public ResourceManager resFukidashi_;
		public ResourceManager resComBuild_;
		public ResourceManager resComEventBack_;
		public ResourceManager resComContest_;
		public ResourceManager resComChara_;
		public ResourceManager resComNews_;
		public ResourceManager resSound_;
		
		public const int RS_SYSTEM = 0;
		public const int RS_RESOURCE = 1;
		
		public const int RSSYS_SYSSAVE = 0;
		public const int RSSYS_SAVE1 = 1;
		public const int RSSYS_SAVE2 = 2;
		public const int RSSYS_AUTO1 = 3;
		public const int RSSYS_AUTO2 = 4;
		
		public const int RSRES_TEST = 0;
		public const int RSRES_COM = 1;
		public const int RSRES_MAPCHIP = 2;
		public const int RSRES_MAPCHIP_NIGHT = 3;
		public const int RSRES_EFFECT = 4;
		public const int RSRES_MAP = 5;
		public const int RSRES_EVENT = 6;
		public const int RSRES_XLS = 7;
        public const int RSRES_TITLE = 8;
        public const int RSRES_SOUND = 9;
		public const int RSRES_MAPCHIPTOWN00 = 10; //house
		public const int RSRES_MAPCHIPTOWN01 = 11; //cunter
		public const int RSRES_MAPCHIPTOWN02 = 12; //discount
		public const int RSRES_MAPCHIPTOWN03 = 13; //town
		public const int RSRES_MAPCHIPTOWN_NIGHT = 14;
		public const int RSRES_HUMAN = 15;
		public const int RSRES_CLERK = 16;
		public const int RSRES_FUKIDASHI = 17;
		public const int RSRES_COMSP= 18;
		public const int RSRES_END = 19;
		
		
		/* レソース画像用 */
		// 2014.07/01 Unity化 2014/07/08追加・削除なし
		public const int RESCLERK_SEB_MOVE = 0;
		public const int RESCLERK_SEB_MOVE_CART = 4;
		public const int RESCLERK_SEB_GET = 8;
		public const int RESCLERK_SEB_SIT = 12;
		public const int RESCLERK_SEB_CHEER = 16;
		public const int RESCLERK_SEB_JAMP = 20;
		public const int RESCLERK_SEB_BOW = 24;
		public const int RESCLERK_SEB_CLEAN = 28;
		public const int RESCLERK_SEB_BARKER = 32;

		// 2014.07/01 Unity化 2014/07/08追加・削除なし
		public const int RESHUMAN_IMG_BICYCLE00 = 400;
		public const int RESHUMAN_SEB_MOVE = 0;
		public const int RESHUMAN_SEB_MOVE_CART=4;
		public const int RESHUMAN_SEB_GET=8;
		public const int RESHUMAN_SEB_SIT=12;
		public const int RESHUMAN_SEB_CHEER=16;
		public const int RESHUMAN_SEB_JAMP=20;
		public const int RESHUMAN_SEB_HUMAN_FACE00=24;
		public const int RESHUMAN_SEB_BICYCLE_MOVE=25;
		public const int RESHUMAN_SEB_BICYCLE_STOP=29;

		// 2014.07/03 Unity化 2014/07/08追加・削除なし
		public const int RESCOM_IMG_MAIN_PLAYERCURSOR01 = 1;
		public const int RESCOM_IMG_MAIN_PLAYERCURSOR02 = 2;
		public const int RESCOM_IMG_WND_OBJ03 = 4;
		public const int RESCOM_IMG_WND_OBJ04 = 5;
		public const int RESCOM_IMG_WND_OBJ05 = 6;
		public const int RESCOM_IMG_FUKIDASHI_BACK = 7;
		public const int RESCOM_IMG_WND_BAR = 11;
		public const int RESCOM_IMG_ICON_STAR00 = 13;
		public const int RESCOM_IMG_ICON_STAR01 = 14;
		public const int RESCOM_IMG_TOP_BAR = 26;
		public const int RESCOM_IMG_ARROW00 = 27;
		public const int RESCOM_IMG_FRAME = 61;
		public const int RESCOM_IMG_BUILD_SELECTMARK = 62;
		public const int RESCOM_IMG_MENU = 63;
		public const int RESCOM_IMG_SAVELOAD = 64;
		public const int RESCOM_IMG_FINGER_R = 70;
		public const int RESCOM_IMG_FINGER_D = 71;
		public const int RESCOM_IMG_ARROW01 = 72;
		public const int RESCOM_IMG_ARROW02 = 74;
		public const int RESCOM_IMG_RANK_GRADE = 75;
		public const int RESCOM_IMG_HISHO_TALK = 77;
		public const int RESCOM_IMG_CURSOR = 80;
		public const int RESCOM_IMG_MENURT01 = 85;
		public const int RESCOM_IMG_NUMBER00 = 98;
		public const int RESCOM_IMG_NUMBER01 = 99;
		public const int RESCOM_IMG_NUMBER02 = 100;
		public const int RESCOM_IMG_NUMBER03 = 101;
		public const int RESCOM_IMG_NUMBER04 = 102;
		public const int RESCOM_IMG_NUMBER05 = 103;
		public const int RESCOM_IMG_NUMBER08 = 105;
		public const int RESCOM_IMG_NUMBER09 = 106;
		public const int RESCOM_IMG_NUMBER11 = 108;
		public const int RESCOM_IMG_NUMBER12 = 109;
		public const int RESCOM_IMG_NUMBER20 = 110;
		public const int RESCOM_IMG_NUMBER23 = 111;
		public const int RESCOM_IMG_SMILE00 = 115;
		public const int RESCOM_IMG_WND_MAX = 129;
		public const int RESCOM_IMG_CURSOR_NO = 142;
		public const int RESCOM_IMG_WNDPOINT = 143;
		public const int RESCOM_IMG_WND_NEW = 147;
		public const int RESCOM_IMG_WND_GET = 148;
		public const int RESCOM_IMG_ARROW03 = 153;
		public const int RESCOM_IMG_ARROW04 = 154;
		public const int RESCOM_IMG_HEART = 204;
		public const int RESCOM_IMG_COUNTRYPOINTBAR = 215;
		public const int RESCOM_IMG_HEART01 = 217;
		public const int RESCOM_IMG_GOODFRIEND01 = 224;
		public const int RESCOM_IMG_ICON_GENRE = 230;
		public const int RESCOM_IMG_GAMEPROCESS_METER = 243;
		public const int RESCOM_IMG_ICON_GENERATION = 245;
		public const int RESCOM_IMG_GP_EVENTMARK = 269;
		public const int RESCOM_IMG_ICON_RANK = 298;
		public const int RESCOM_IMG_EFF_UP = 331;
		public const int RESCOM_IMG_BUILDRECT = 350;
		public const int RESCOM_IMG_DESTRUCTHAMMER = 351;
		public const int RESCOM_IMG_S_COIN = 352;
		public const int RESCOM_IMG_S_BILL = 353;
		public const int RESCOM_IMG_HO_CART = 355;
		public const int RESCOM_IMG_HO_SHOPBAG = 356;
		public const int RESCOM_IMG_HO_SHOPBAG2 = 358;
		public const int RESCOM_IMG_HO_C_BROOM = 359;
		public const int RESCOM_IMG_HO_C_FRYPAN = 360;
		public const int RESCOM_IMG_GROUND_REGI2 = 361;
		public const int RESCOM_IMG_GROUND_REGI4 = 362;
		public const int RESCOM_IMG_GROUND_ENTRANCE2 = 363;
		public const int RESCOM_IMG_TOWN_BUILD00 = 364;
		public const int RESCOM_IMG_TOWN_BUILD01 = 365;
		public const int RESCOM_IMG_OBJ_CHAIR = 367;
		public const int RESCOM_IMG_OBJ_REGIBASKET = 368;
		public const int RESCOM_IMG_CLERK_SHADOW = 369;
		public const int RESCOM_IMG_OBJ_TRAIN = 375;
		public const int RESCOM_IMG_TOP_BAR_STR00 = 376;
		public const int RESCOM_IMG_HO_C_SP_MIKE = 377;
		public const int RESCOM_IMG_HO_C_SP_MEGAPHONE = 378;
		public const int RESCOM_IMG_HO_C_SP_LOUDSPEAKER = 379; 
		public const int RESCOM_IMG_HO_C_COOK_POT = 380;
		public const int RESCOM_IMG_HO_C_COOK_KNIFE = 381;
		public const int RESCOM_IMG_CHMAP_BACK00 = 382; 
		public const int RESCOM_IMG_CHMAP_BACK01 = 383;
		public const int RESCOM_IMG_CHMAP_OBJ00 = 384;
		public const int RESCOM_IMG_CHMAP_OBJ01 = 385; 
		public const int RESCOM_IMG_CHMAP_STR = 386; 
		public const int RESCOM_IMG_MENU_BACK = 387; 
		public const int RESCOM_IMG_MENU_FUKI00 = 388;
		public const int RESCOM_IMG_MENU_FUKI01 = 389; 
		public const int RESCOM_IMG_MENU_ICON = 390;
		public const int RESCOM_IMG_MENU_SUBBACK = 391;
		public const int RESCOM_IMG_BUILD_BTMBAR = 394;
		public const int RESCOM_IMG_WIN_CONNER00 = 397; 
		public const int RESCOM_IMG_WIN_CONNER01 = 398;
		public const int RESCOM_IMG_WIN_SELECTBOX = 401;
		public const int RESCOM_IMG_MTOWN_MARK_RIVAL = 402;
		public const int RESCOM_IMG_MTOWN_MARK00 = 403;
		public const int RESCOM_IMG_MTOWN_MARK01 = 404; 
		public const int RESCOM_IMG_MTOWN_LINE00 = 405;
		public const int RESCOM_IMG_MTOWN_LINE01 = 406;
		public const int RESCOM_IMG_SHOP_SHUTTER = 407;
		public const int RESCOM_IMG_SHOP_SHUTTER01 = 408;
		public const int RESCOM_IMG_BUILDRECT01 = 409;
		public const int RESCOM_IMG_BUILDRECT02 = 410;
		public const int RESCOM_IMG_DESTRUCT01 = 411;
		public const int RESCOM_IMG_EFF_NOTE = 412;
		public const int RESCOM_IMG_EFF_DAMAGE = 413;
		public const int RESCOM_IMG_EFF_MISS = 414;
		public const int RESCOM_IMG_FUKIDASHI_FEELING = 415;
		public const int RESCOM_IMG_BUILD_ARROW = 416;
		public const int RESCOM_IMG_GAME_CLOSE = 417;
		public const int RESCOM_IMG_GAME_OPEN = 418;
		public const int RESCOM_IMG_GAME_SALE = 419;
		public const int RESCOM_IMG_GAME_TRESURE = 422;
		public const int RESCOM_IMG_GAME_ENERGYBAR = 424;
		public const int RESCOM_IMG_WINOBJ_CLERKBACK = 425;
		public const int RESCOM_IMG_WINOBJ_MINIFUKIDASHI = 426;
		public const int RESCOM_IMG_WINOBJ_OVER = 427;
		public const int RESCOM_IMG_WINOBJ_CLERK00 = 428;
		public const int RESCOM_IMG_WINOBJ_CLERK01 = 429;
		public const int RESCOM_IMG_WINOBJ_CLERK02 = 430;
		public const int RESCOM_IMG_WINOBJ_CLERK03 = 431;
		public const int RESCOM_IMG_OBJ_CHAIR01 = 433;
		public const int RESCOM_IMG_WINOBJ_CLERK04 = 434;
		public const int RESCOM_IMG_GAME_BUILDCOST = 435;
		public const int RESCOM_IMG_ICON_MONEY01 = 436;
		public const int RESCOM_IMG_ICON_SURPRISE = 438;
		public const int RESCOM_IMG_WIN_HOUSE = 439;
		public const int RESCOM_IMG_WINOBJ_CLERK05 = 440;
		public const int RESCOM_IMG_WINOBJ_CLERK06 = 441;
		public const int RESCOM_IMG_WINOBJ_CLERK07 = 443;
		public const int RESCOM_IMG_ICON_SIGN = 444; 
		public const int RESCOM_IMG_WINOBJ_RESEARCH00 = 445;
		public const int RESCOM_IMG_WINOBJ_CLERK08 = 446;
		public const int RESCOM_IMG_WINOBJ_REPORT00 = 449; 
		public const int RESCOM_IMG_WINOBJ_REPORT01 = 450;
		public const int RESCOM_IMG_WINOBJ_REPORT02 = 451;
		public const int RESCOM_IMG_WINOBJ_REPORT03 = 452;
		public const int RESCOM_IMG_WINOBJ_REPORT04 = 453;
		public const int RESCOM_IMG_WINOBJ_REPORT05 = 454;
		public const int RESCOM_IMG_WINOBJ_REPORT06 = 455;
		public const int RESCOM_IMG_WINOBJ_TOWN00 = 456;
		public const int RESCOM_IMG_WINOBJ_TOWN01 = 457;
		public const int RESCOM_IMG_WINOBJ_CLERK09 = 458;
		public const int RESCOM_IMG_ICON_TROPHY = 459; 
		public const int RESCOM_IMG_WINOBJ_TROPHY00 = 460;
		public const int RESCOM_IMG_WINOBJ_TROPHY01 = 461;
		public const int RESCOM_IMG_WINOBJ_TOWN02 = 462;
		public const int RESCOM_IMG_MTOWN_RECT = 463;
		public const int RESCOM_IMG_FADEOUT = 464;
		public const int RESCOM_IMG_WINOBJ_TOWN03 = 465;
		public const int RESCOM_IMG_WINOBJ_TOWN04 = 466;
		public const int RESCOM_IMG_WINOBJ_TOWN05 = 467;
		public const int RESCOM_IMG_WINOBJ_RESEARCH01 = 468;
		public const int RESCOM_IMG_WINOBJ_RESEARCH02 = 469;
		public const int RESCOM_IMG_WINOBJ_SHELF00 = 470;
		public const int RESCOM_IMG_WINOBJ_SHELF01 = 471;
		public const int RESCOM_IMG_WINOBJ_RESEARCH03 = 472;
		public const int RESCOM_IMG_WINOBJ_RESEARCH04 = 473;
		public const int RESCOM_IMG_WINOBJ_RESEARCH05 = 474;
		public const int RESCOM_IMG_WINOBJ_RESEARCH06 = 475;
		public const int RESCOM_IMG_WINOBJ_TOWN06 = 476;
		public const int RESCOM_IMG_WINOBJ_MAYOR00 = 478;
		public const int RESCOM_IMG_WINOBJ_MAYOR01 = 479;
		public const int RESCOM_IMG_WINOBJ_MAYOR02 = 480;
		public const int RESCOM_IMG_WINOBJ_TOWN07 = 482;
		public const int RESCOM_IMG_WINOBJ_TOWN08 = 483;
		public const int RESCOM_IMG_WINOBJ_MAYOR03 = 484;
		public const int RESCOM_IMG_WINOBJ_FESTIVAL00 = 485;
		public const int RESCOM_IMG_WINOBJ_FESTIVAL01 = 487;
		public const int RESCOM_IMG_WINOBJ_FESTIVAL02 = 488;
		public const int RESCOM_IMG_WINOBJ_CONTEST00 = 489;
		public const int RESCOM_IMG_ICON_SIGN01 = 490;
		public const int RESCOM_IMG_WINOBJ_TOWN09 = 491;
		public const int RESCOM_IMG_WINOBJ_TOWN10 = 501;
		public const int RESCOM_IMG_WINOBJ_TOWN11 = 502;
		public const int RESCOM_IMG_WINOBJ_SEARCH00 = 504; 
		public const int RESCOM_IMG_WINOBJ_SEARCH01 = 505;
		public const int RESCOM_IMG_OBJ_FESTIVALCHARA = 506; 
		public const int RESCOM_IMG_WINOBJ_TOWN12 = 508;
		public const int RESCOM_IMG_EFF_NOTE2 = 509; 
		public const int RESCOM_IMG_ICON_MONEY02 = 510;
		public const int RESCOM_IMG_RESTBAR00 = 511;
		public const int RESCOM_IMG_WINOBJ_ANNOUNCE = 512; 
		public const int RESCOM_IMG_ICON_NICO00 = 514; 
		public const int RESCOM_IMG_WND_EXP = 515; 
		public const int RESCOM_IMG_WINOBJ_ELSE00 = 516;
		public const int RESCOM_IMG_EF_REPUTATIONUP = 517; 
		public const int RESCOM_IMG_WINOBJ_ELSE01 = 518;
		public const int RESCOM_IMG_ICON_ITEM00 = 519;
		public const int RESCOM_IMG_ICON_SIZE = 520; 
		public const int RESCOM_IMG_ICON_CHAIR_F00_00 = 521; 
		public const int RESCOM_IMG_ICON_CHAIR_F01_00 = 522;
		public const int RESCOM_IMG_BUILD_ANIME = 523; 
		public const int RESCOM_IMG_TRAY = 524;
		public const int RESCOM_IMG_WINOBJ_ELSE03 = 525;
		public const int RESCOM_IMG_ICON_BUILD = 527; 
		public const int RESCOM_IMG_ICON_MATERIAL = 528;
		public const int RESCOM_IMG_MATERIAL00 = 529;
		public const int RESCOM_IMG_KEY = 530; 
		public const int RESCOM_IMG_WINOBJ_ELSE02 = 531;
		public const int RESCOM_IMG_HEART02 = 532; 
		public const int RESCOM_IMG_GAME_WALLETBAR = 533;
		public const int RESCOM_IMG_GAME_TRASH = 534;
		public const int RESCOM_IMG_GAME_GOODSEMPTY = 535;
		public const int RESCOM_IMG_GAME_MATERIALSHORTAGE = 536;
		public const int RESCOM_IMG_GAME_TARGET = 537;
		public const int RESCOM_IMG_GAME_BUYINTERESTMETER = 538;
		public const int RESCOM_IMG_ICON_ITEM01 = 539;
		public const int RESCOM_IMG_ICON_ITEM02 = 540;
		public const int RESCOM_IMG_BUILD_COST = 541;
		public const int RESCOM_IMG_ICON_GOODS_MAIN_GAMESHOP = 542;
		public const int RESCOM_IMG_ICON_GOODS_MAIN_BREAD = 543;
		public const int RESCOM_IMG_ICON_GOODS_MAIN_GLASSCASE = 544;
		public const int RESCOM_IMG_ICON_GOODS_MAIN_PAINTING = 545;
		public const int RESCOM_IMG_ICON_GOODS_MAIN_STONESTATUE = 546;
		public const int RESCOM_IMG_ICON_GOODS_MAIN_CLOTHING = 547;
		public const int RESCOM_IMG_ICON_GOODS_MAIN_BOOK = 548;
		public const int RESCOM_IMG_ICON_GOODS_WIN_GAMESHOP = 549;
		public const int RESCOM_IMG_ICON_GOODS_WIN_BREAD = 550;
		public const int RESCOM_IMG_ICON_GOODS_WIN_MUSEUM = 551;
		public const int RESCOM_IMG_ICON_GOODS_WIN_CLOTHING = 552;
		public const int RESCOM_IMG_ICON_GOODS_WIN_BOOK = 553;
		public const int RESCOM_IMG_ICON_GOODS_WIN_STANDFOOD = 554;
		public const int RESCOM_IMG_ICON_GOODS_COM_BERGER = 555;
		public const int RESCOM_IMG_ICON_GOODS_COM_RAMEN = 556;
		public const int RESCOM_IMG_ICON_GOODS_MAIN_CLOTHING2 = 557;
		public const int RESCOM_IMG_ICON_STOREFORM = 558;
		public const int RESCOM_IMG_EFF_NOTE3 = 559;
		public const int RESCOM_IMG_EFF_NOTE4 = 560;
		public const int RESCOM_IMG_RESTOBJ00 = 561;
		public const int RESCOM_IMG_GAME_MATERIALSHORTAGE2 = 562;
		public const int RESCOM_IMG_GAME_INFO_AGGREGATE = 563;
		public const int RESCOM_IMG_GAME_INFO_RESEARCH = 564;
		public const int RESCOM_IMG_METER_REPUTATION = 565;
		public const int RESCOM_IMG_MINIMENU00 = 566;
		public const int RESCOM_IMG_MINIMENU01 = 567;
		public const int RESCOM_IMG_OBJ_TRAIN_NIGHT = 568;
		public const int RESCOM_IMG_MTOWN_LINE00_NIGHT = 569;
		public const int RESCOM_IMG_MTOWN_LINE01_NIGHT = 570;
		public const int RESCOM_IMG_MTOWN_INFOBACK = 571;
		public const int RESCOM_IMG_TOWN_GETCHANCE = 572;
		public const int RESCOM_IMG_TOWN_VACANT = 573;
        public const int RESCOM_SEB_ARROW00 = 0;
        public const int RESCOM_SEB_ARROW01 = 1;
        public const int RESCOM_SEB_ARROW02 = 2;

        public const int RESCOM_SEB_WND_OBJ04 = 3;
        public const int RESCOM_SEB_NUMBER00 = 4;
        public const int RESCOM_SEB_NUMBER01 = 5;
        public const int RESCOM_SEB_NUMBER02 = 6;
        public const int RESCOM_SEB_NUMBER03 = 7;
        public const int RESCOM_SEB_NUMBER04 = 8;
        public const int RESCOM_SEB_NUMBER05 = 9;

        public const int RESCOM_SEB_NUMBER08 = 10;
        public const int RESCOM_SEB_NUMBER09 = 11;

        public const int RESCOM_SEB_NUMBER11 = 12;
        public const int RESCOM_SEB_NUMBER12 = 13;
        public const int RESCOM_SEB_NUMBER20 = 14;
        public const int RESCOM_SEB_NUMBER21 = 15;
        public const int RESCOM_SEB_NUMBER22 = 16;
        public const int RESCOM_SEB_NUMBER23 = 17;
        public const int RESCOM_SEB_NUMBER24 = 18;
        public const int RESCOM_SEB_NUMBER25 = 19;

        public const int RESCOM_SEB_FINGER_R = 20;
        public const int RESCOM_SEB_FINGER_L = 21;
        public const int RESCOM_SEB_FINGER_D = 22;


        public const int RESCOM_SEB_FUKIDASHI_BACK = 23;

        public const int RESCOM_SEB_ICON_STAR00 = 24;

        public const int RESCOM_SEB_MENURT01 = 25;

        public const int RESCOM_SEB_ARROW03 = 26;
        public const int RESCOM_SEB_ARROW04 = 27;

        public const int RESCOM_SEB_HEART = 28;
        public const int RESCOM_SEB_HEART01 = 29;

        public const int RESCOM_SEB_ICON_RANK = 30;

        public const int RESCOM_SEB_BUILDRECT = 31;


        public const int RESCOM_SEB_DESTRUCTHAMMER = 32;


        public const int RESCOM_SEB_S_COIN = 33;


        public const int RESCOM_SEB_HO_CART = 34;
        public const int RESCOM_SEB_HO_CART01 = 35;
        public const int RESCOM_SEB_HO_CART02 = 36;
        public const int RESCOM_SEB_HO_CART03 = 37;
        public const int RESCOM_SEB_HO_CART04 = 38;

        public const int RESCOM_SEB_HO_SHOPBAG = 39;


        public const int RESCOM_SEB_HO_C_BROOM = 40;


        public const int RESCOM_SEB_HO_C_FRYPAN = 41;


        public const int RESCOM_SEB_GROUND_REGI2 = 42;


        public const int RESCOM_SEB_GROUND_REGI4 = 43;


        public const int RESCOM_SEB_GROUND_ENTRANCE2 = 44;


        public const int RESCOM_SEB_TOWN_BUILD00 = 45;


        public const int RESCOM_SEB_OBJ_CHAIR = 46;


        public const int RESCOM_SEB_OBJ_REGIBASKET = 47;


        public const int RESCOM_SEB_CLERK_SHADOW = 48;


        public const int RESCOM_SEB_OBJ_TRAIN = 49;


        public const int RESCOM_SEB_HO_C_SP_MIKE = 50;

        public const int RESCOM_SEB_HO_C_SP_MEGAPHONE = 51;

        public const int RESCOM_SEB_HO_C_SP_LOUDSPEAKER = 52;

        public const int RESCOM_SEB_HO_C_COOK_POT = 53;

        public const int RESCOM_SEB_HO_C_COOK_KNIFE = 54;

        public const int RESCOM_SEB_CHMAP_BACK01 = 55;

        public const int RESCOM_SEB_CHMAP_STR = 56;

        public const int RESCOM_SEB_MENU_BACK = 57;

        public const int RESCOM_SEB_MENU_FUKI01 = 58;

        public const int RESCOM_SEB_MENU_SUBBACK = 59;

        public const int RESCOM_SEB_WIN_CONNER00 = 60;
        public const int RESCOM_SEB_WIN_CONNER01 = 61;

        public const int RESCOM_SEB_WIN_SELECTBOX = 62;

        public const int RESCOM_SEB_MTOWN_LINE00 = 63;
        public const int RESCOM_SEB_MTOWN_LINE01 = 64;

        public const int RESCOM_SEB_SHOP_SHUTTER = 65;
        public const int RESCOM_SEB_SHOP_SHUTTER01 = 66;

        public const int RESCOM_SEB_BUILDRECT01 = 67;
        public const int RESCOM_SEB_BUILDRECT02 = 68;

        public const int RESCOM_SEB_DESTRUCT01 = 69;
        public const int RESCOM_SEB_EFF_NOTE = 70;

        public const int RESCOM_SEB_EFF_DAMAGE = 71;
        public const int RESCOM_SEB_EFF_MISS = 72;

        public const int RESCOM_SEB_FUKIDASHI_FEELING = 73;

        public const int RESCOM_SEB_BUILD_ARROW = 74;

        public const int RESCOM_SEB_GAME_OPEN = 75;
        public const int RESCOM_SEB_GAME_SALE = 76;
        public const int RESCOM_SEB_GAME_TRESURE = 77;


        public const int RESCOM_SEB_WINOBJ_CLERKBACK = 78;


        public const int RESCOM_SEB_OBJ_CHAIR01 = 79;


        public const int RESCOM_SEB_WINOBJ_CLERK04 = 80;


        public const int RESCOM_SEB_WINOBJ_CLERK05 = 81;

        public const int RESCOM_SEB_WINOBJ_CLERK07 = 82;

        public const int RESCOM_SEB_WINOBJ_TOWN00 = 83;
        public const int RESCOM_SEB_WINOBJ_TOWN01 = 84;

        public const int RESCOM_SEB_WINOBJ_TOWN02 = 85;

        public const int RESCOM_SEB_WND_NEW = 86;

        public const int RESCOM_SEB_WINOBJ_RESEARCH05 = 87;
        public const int RESCOM_SEB_WINOBJ_RESEARCH06 = 88;

        public const int RESCOM_SEB_WINOBJ_MAYOR00 = 89;

        public const int RESCOM_SEB_WINOBJ_MAYOR03 = 90;

        public const int RESCOM_SEB_WINOBJ_TOWN09 = 91;

        public const int RESCOM_SEB_WINOBJ_TOWN11 = 92;

        public const int RESCOM_SEB_GP_EVENTMARK = 93;

        public const int RESCOM_SEB_WINOBJ_SEARCH00 = 94;

        public const int RESCOM_SEB_OBJ_FESTIVALCHARA = 95;

        public const int RESCOM_SEB_WINOBJ_TOWN12 = 96;
        
        public const int RESCOM_SEB_EFF_NOTE2 = 97;


        public const int RESCOM_SEB_WINOBJ_ANNOUNCE = 98;


        public const int RESCOM_SEB_WINOBJ_ELSE00 = 99;


        public const int RESCOM_SEB_ICON_TROPHY = 100;


        public const int RESCOM_SEB_ICON_CHAIR_F00_00 = 101;


        public const int RESCOM_SEB_ICON_CHAIR_F01_00 = 102;


        public const int RESCOM_SEB_BUILD_ANIME = 103;


        public const int RESCOM_SEB_MATERIAL00 = 104;


        public const int RESCOM_SEB_HEART02 = 105;


        public const int RESCOM_SEB_GAME_TRASH = 106;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_BOOK = 107;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_BOOK_REVERSAL = 108;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_BREAD = 109;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_BREAD_REVERSAL = 110;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_GAMESHOP = 111;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_GAMESHOP_REVERSAL = 112;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_CLOTHING2 = 113;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_CLOTHING2_REVERSAL = 114;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_GLASSCASE = 115;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_PAINTING = 116;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_STONESTATUE = 117;


        public const int RESCOM_SEB_ICON_GOODS_MAIN_CLOTHING = 118;


        public const int RESCOM_SEB_EFF_NOTE3 = 119;


        public const int RESCOM_SEB_EFF_NOTE4 = 120;


        public const int RESCOM_SEB_RESTOBJ00 = 121;


        public const int RESCOM_SEB_WINOBJ_ELSE02 = 122;


        public const int RESCOM_SEB_TOUCH_SCR_BAR = 123;


        public const int RESCOM_SEB_TOUCH_SCR_ARW = 124;


        public const int RESCOM_SEB_TOUCH_ARROW = 125;


        public const int RESCOM_SEB_FRAME = 126;


        public const int RESCOM_SEB_BUILD_SELECTMARK = 127;


        public const int RESCOM_SEB_MENU = 128;


        public const int RESCOM_SEB_MINIMENU00 = 129;


        public const int RESCOM_SEB_OBJ_TRAIN_NIGHT = 130;


        public const int RESCOM_SEB_MTOWN_LINE00_NIGHT = 131;


        public const int RESCOM_SEB_MTOWN_LINE01_NIGHT = 132;

		public const int RESCOMSP_IMG_BUILD_BACK00 = 392;
		public const int RESCOMSP_IMG_BUILD_BACK01 = 393;
		public const int RESCOMSP_IMG_BUILD_ICON = 395;
		public const int RESCOMSP_IMG_BUILD_TAB = 396;
		public const int RESCOMSP_IMG_MOVETENANT = 119;
		public const int RESCOMSP_IMG_WINOBJ_BUILD00 = 507;
		// 2014/07/08追加・削除なし
		public const int RESCOMSP_SEB_BUILD_TAB = 0;
		public const int RESCOMSP_SEB_WINOBJ_BUILD00 = 1;

		public const int RESCOMSP_IMG_WIN_EVENTBACK01 = 437;
		public const int RESCOMSP_IMG_WIN_EVENTBACK02 = 442;
		public const int RESCOMSP_IMG_WIN_EVENTBACK03 = 477;
		public const int RESCOMSP_IMG_WIN_EVENTBACK04 = 481;
		public const int RESCOMSP_IMG_WIN_EVENTBACK05 = 486;
		public const int RESCOMSP_IMG_WIN_EVENTRECT = 400;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST01 = 492;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST02 = 493;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST03 = 494;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST04 = 495;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST05 = 496;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST06 = 497;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST07 = 498;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST08 = 499;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST09 = 500;
		public const int RESCOMSP_IMG_WINOBJ_CONTEST10 = 503; 
		// 2014.07.014 Unity 化 追加・削除なし
		public const int RESCOMSP_SEB_WINOBJ_CONTEST02 = 0;
		public const int RESCOMSP_SEB_WINOBJ_CONTEST07 = 1;
		public const int RESCOMSP_SEB_WINOBJ_CONTEST08 = 2;
		public const int RESCOMSP_SEB_WINOBJ_CONTEST10 = 3;
		public const int RESCOMCHARA_IMG_CHARA_KUMAX = 174;
		public const int RESCOMCHARA_IMG_CHARA_WAIRO = 175;
		// 2014.07.14 Unity 化 追加・削除なし
		public const int RESCOMCHARA_SEB_CHARA_PUMPKIN = 0;
		public const int RESCOMCHARA_SEB_CHARA_KUMAX = 1;
		public const int RESCOMCHARA_SEB_CHARA_WAIRO = 2;
		public const int RESCOMCHARA_SEB_CHARA00_WALK_L = 3;
		public const int RESCOMCHARA_SEB_CHARA00_WALK_R = 4;
		public const int RESCOMCHARA_SEB_CHARA00_APPLAUSE_L = 5;
		public const int RESCOMCHARA_SEB_CHARA00_APPLAUSE_R = 6;
		public const int RESCOMCHARA_SEB_CHARA00_CHEER_L = 7;
		public const int RESCOMCHARA_SEB_CHARA00_CHEER_R = 8;
		public const int RESCOMCHARA_SEB_CHARA00_SAD_L = 9;
		public const int RESCOMCHARA_SEB_CHARA00_SAD_R = 10;
		public const int RESCOMCHARA_SEB_CHARA00_GET_L = 11;
		public const int RESCOMCHARA_SEB_CHARA00_GET_R = 12;
		public const int RESCOMCHARA_SEB_CHARA01_WALK_L = 13;
		public const int RESCOMCHARA_SEB_CHARA01_WALK_R = 14;
		public const int RESCOMCHARA_SEB_CHARA01_APPLAUSE_L = 15;
		public const int RESCOMCHARA_SEB_CHARA01_APPLAUSE_R = 16;
		public const int RESCOMCHARA_SEB_CHARA01_CHEER_L = 17;
		public const int RESCOMCHARA_SEB_CHARA01_CHEER_R = 18;
		public const int RESCOMCHARA_SEB_CHARA01_SAD_L = 19;
		public const int RESCOMCHARA_SEB_CHARA01_SAD_R = 20;
		public const int RESCOMCHARA_SEB_CHARA01_GET_L = 21;
		public const int RESCOMCHARA_SEB_CHARA01_GET_R = 22;
		public const int RESCOMNEWS_IMG_WINOBJ_NEWS00 = 447;
		public const int RESCOMNEWS_IMG_WINOBJ_NEWS01 = 448;
		public const int RESEFFECT_IMG_FIREWORKS = 0;
		public const int RESEFFECT_IMG_SMOKE = 1;
		public const int RESEFFECT_IMG_EFF02 = 2;
		public const int RESEFFECT_IMG_EF_SWEAT = 4;
		public const int RESEFFECT_IMG_EFF_WALLETITEM = 5;
		public const int RESEFFECT_IMG_DROPITEM = 6;
		public const int RESEFFECT_IMG_EFF_COOKGENERATE = 7;
		public const int RESEFFECT_IMG_AURA00 = 10;
		public const int RESEFFECT_IMG_AURA10 = 14;
		public const int RESEFFECT_IMG_AURA01 = 18;
		public const int RESEFFECT_IMG_SANDCLOUD00 = 21;
		public const int RESEFFECT_IMG_EFF_TENANTUP_EFF = 25;
		public const int RESEFFECT_IMG_EFF_TENANTUP_STR = 26;
		public const int RESEFFECT_IMG_EFF_TENANTUP_WIN = 27;
		// 2014 / 07 / 14 ==============================
		public const int RESEFFECT_SEB_EFF02 = 0;
		public const int RESEFFECT_SEB_DROPITEM = 1;
		public const int RESEFFECT_SEB_AURA00 = 2;
		public const int RESEFFECT_SEB_AURA01 = 3;
		public const int RESEFFECT_SEB_AURA10 = 4;
		public const int RESEFFECT_SEB_SANDCLOUD00 = 5;
		public const int RESEFFECT_SEB_FIREWORKS = 6;
		public const int RESEFFECT_SEB_SMOKE = 7;
		public const int RESEFFECT_SEB_EF_SWEAT = 8;
		public const int RESEFFECT_SEB_EFF_TENANTUP_EFF = 9;
		public const int RESEFFECT_SEB_EFF_TENANTUP_STR = 10;
		public const int RESEFFECT_SEB_EFF_WALLETITEM = 11;
		public const int RESEFFECT_SEB_EFF_COOKGENERATE = 12;
		public const int RESFUKIDASHI_IMG_EMPTYROOM = 86;
		public const int RESFUKIDASHI_IMG_COOK = 87;
		public const int RESFUKIDASHI_IMG_CLERKROOM = 88;
		public const int RESFUKIDASHI_IMG_DIFFICULTROUTE = 89;
		public const int RESSOUND_SND_BGM_MAIN_A_MAE = 0;
		public const int RESSOUND_SND_BGM_MAIN_A_USHIRO = 1;
		public const int RESSOUND_SND_BGM_MAIN_B_MAE = 2;
		public const int RESSOUND_SND_BGM_MAIN_B_USHIRO = 3;
		public const int RESSOUND_SND_BGM_MAIN_C_MAE = 4;
		public const int RESSOUND_SND_BGM_MAIN_C_USHIRO = 5;
		public const int RESSOUND_SND_BGM_TITLE_MAE = 6;
		public const int RESSOUND_SND_BGM_TITLE_USHIRO = 7;
		public const int RESSOUND_SND_BGM_LOOP_DONDOKO = 8;
		public const int RESSOUND_SND_BGM_LOOP_YUTTARI = 9;
		public const int RESSOUND_SND_SE_FANFARE = 10;
		public const int RESSOUND_SND_SE_YOROKOBI = 11;
		public const int RESSOUND_SND_SE_KANASHIMI = 12;
		public const int RESSOUND_SND_SE_CLOSE = 13;
		public const int RESSOUND_SND_SE_LVUP = 14;
		public const int RESSOUND_SND_SE_OPEN = 15;
		public const int RESSOUND_SND_SE_PINGPONG = 16;
		public const int RESSOUND_SND_SE_RIVAL = 17;
		public const int RESSOUND_SND_SE_STORY_REGI1 = 18;
		public const int RESSOUND_SND_SE_STORY_REGI2 = 19;
		public const int RESSOUND_SND_SE_STORY_REGI3 = 20;
		public const int RESSOUND_SND_SE_STORY_REGI4 = 21;
		public const int RESSOUND_SND_SE_STORY_REGI5 = 22;
		public const int RESSOUND_SND_SE_STORY_REGI6 = 23;
		public const int RESSOUND_SND_06DECIDE = 24;
		public const int RESSOUND_SND_SE_KIRAN1 = 25;
		public const int RESSOUND_SND_SE_BU = 26;
		public const int RESSOUND_SND_SE_07 = 27;
		public const int RESSOUND_SND_SE_KIRAN2 = 28;
		public const int RESSOUND_SND_SE_MISS = 29;
		public const int SOFT_NONE = 0;
		public const int SOFT_KETTEI = 1;
		public const int SOFT_END = 2;
		public const int SOFT_MODORU = 3;
		public const int SOFT_HAI = 4;
		public const int SOFT_IIE = 5;
		public const int SOFT_KAKUNIN = 6;
		public const int SOFT_SAVE = 7;
		public const int SOFT_MENU = 8;
		public const int SOFT_MAP = 9;
		public const int SOFT_HELP = 10;
		public const int SOFT_MY = 11;
		public const int SOFT_HIGH_RANK = 12;
		public const int SOFT_SITE = 13;
		public const int SOFT_LEFT = 14;
		public const int SOFT_RIGHT = 15;
		public const int SOFT_AUTO = 16;
		public const int SOFT_HINT = 17;
		public const int SOFT_CHANGE = 18;
		public const int SOFT_REMOVE = 19;
		public const int SOFT_EXPLAIN = 20;
		public const int SOFT_INFO = 21;
		public const int SOFT_SCOPE = 22;
		public const int SOFT_CUSTOMER = 23;
		public const int SOFT_TENANT = 24;
		public const int SOFT_MOVE = 25;
		public const int SOFT_START = 26;
		public const int SOFT_SELL = 27;
		public const int SOFT_PRIZE = 28;
		public const int SOFT_DICTIONARY = 29;
		public const int SOFT_SHOP_BUY = 30;
		public const int SOFT_SHOP_SELL = 31;
		public const int SOFT_STARTING = 32;
		public const int SOFT_CLOSE = 33;
		public const int SOFT_PRINT = 34;
		public const int SOFT_DEBUG = 35;
		public const int SOFT_INVERSION = 36;
		public const int SOFT_DEBUG_CLEAR = 37;
		public const int SYSSAVEP_END = 0;
		public const int SYSSAVEI_VER = 0;
		public const int SYSSAVEI_FLAG = 1;
		public const int SYSSAVEI_DLCNT = 2;
		public const int SYSSAVEI_BGM_LEVEL = 3;
		public const int SYSSAVEI_SE_LEVEL = 4;
		public const int SYSSAVEI_REGIST_WAIT = 5;
		public const int SYSSAVEI_SAVE1_DATE = 6;
		public const int SYSSAVEI_SAVE2_DATE = 7;
		public const int SYSSAVEI_AUTO1_DATE = 8;
		public const int SYSSAVEI_AUTO2_DATE = 9;
		public const int SYSSAVEI_CURRENT_SAVE = 10;
		public const int SYSSAVEI_OPEN_HIGHSPEED = 11;
		public const int SYSSAVEI_QUALITY = 12;
		public const int SYSSAVEI_WALL = 13;
		public const int SYSSAVEI_SCREEN_ORIENTATION = 14;
		public const int SYSSAVEI_CURRENCY = 15;
		public const int SYSSAVEI_PADMODE = 16; //ウィンドウ呼出しボタン位置左右 R 2013-08-02
		public const int SYSSAVEI_TROPHY = 17;
		public const int SYSSAVEI_MANAGESTORE_YEAR = 18;
		public const int SYSSAVEI_END = 19;
		public const int SYSSAVEL_HIGHSCORE = 0;
		public const int SYSSAVEL_NET_HIGHSCORE = 1;
		public const int SYSSAVEL_MONEY_HIGHSCORE = 2;
		public const int SYSSAVEL_MONEY_NET_HIGHSCORE = 3;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE00 = 4;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE01 = 5;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE02 = 6;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE03 = 7;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE04 = 8;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE05 = 9;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE06 = 10;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE07 = 11;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE08 = 12;
		public const int SYSSAVEL_TOWNMAP_HIGHSCORE09 = 13;
		public const int SYSSAVEL_END = 14;
		public const int SYSSAVE_FLAG_RES_DOWNLOADED = 1;
		public const int SYSSAVES_HIGHSCORE_NAME = 0;
		public const int SYSSAVES_MONEY_HIGHSCORE_NAME = 1;
		public const int SYSSAVES_SAVE1_NAME = 2;
		public const int SYSSAVES_SAVE2_NAME = 3;
		public const int SYSSAVES_SAVE1_MONEY = 4;
		public const int SYSSAVES_SAVE2_MONEY = 5;
		public const int SYSSAVES_AUTO1_NAME = 6;
		public const int SYSSAVES_AUTO2_NAME = 7;
		public const int SYSSAVES_AUTO1_MONEY = 8;
		public const int SYSSAVES_AUTO2_MONEY = 9;
		public const int SYSSAVES_ERROR = 10;
		public const int SYSSAVES_END = 11;
		public const int SYSSAVEB_GUEST_STATE = 0;
		public const int SYSSAVEB_ROUNDPLAY_STOREFORM = 1;
		public const int SYSSAVEB_ROUNDPLAY2_STOREFORM = 2;
		public const int SYSSAVEB_ROUNDPLAY_SHELF = 3;
		public const int SYSSAVEB_ROUNDPLAY2_SHELF = 4;
		public const int SYSSAVEB_ROUNDPLAY_GOODS = 5;
		public const int SYSSAVEB_ROUNDPLAY2_GOODS = 6;
		public const int SYSSAVEB_ROUNDPLAY_CLERK_HERO = 7;
		public const int SYSSAVEB_ROUNDPLAY2_CLERK_HERO = 8;
		public const int SYSSAVEB_ROUNDPLAY_CLERK = 9;
		public const int SYSSAVEB_ROUNDPLAY2_CLERK = 10;
		public const int SYSSAVEB_ROUNDPLAY_PARAM = 11;
		public const int SYSSAVEB_ROUNDPLAY2_PARAM = 12;
		public const int SYSSAVEB_ROUNDPLAY_ITEM = 13;
		public const int SYSSAVEB_ROUNDPLAY2_ITEM = 14;
		public const int SYSSAVEB_ROUNDPLAY_GOODSCOMBI = 15;
		public const int SYSSAVEB_ROUNDPLAY2_GOODSCOMBI = 16;
		public const int SYSSAVEB_ROUNDPLAY_OPENINGHOUR = 17;
		public const int SYSSAVEB_ROUNDPLAY2_OPENINGHOUR = 18;
		public const int SYSSAVEB_END = 19;

		/* データ */
		public const int DATA_CATEGORY = 0;
		public const int DATA_CHARA = 1;
		public const int DATA_CHIP = 2;
		public const int DATA_EVENT = 3;
		public const int DATA_ITEM = 4;



		/* セーブ */
		public string[] eventMsgs_;
		public static int currentSaveSlot_;
		public static int currentSaveType_;

#if UNITY_IPHONE && !UNITY_EDITOR
		public string platform_ = "iPhone";
#elif UNITY_ANDROID && !UNITY_EDITOR
		public string platform_ = "Android";
#else
		public string platform_ = "PC";
#endif
		public bool alphaRectPossible_;

		/* フォーム関連 */
		#region App Form Def
		public Property sysSave_;
		public Property save_;

		public const int SAVEP_EVENT_NUM = 0;
		public const int SAVEP_EVENT_NUM1 = 1;
		public const int SAVEP_EVENT_NUM2 = 2;
		private int NOWSTORE_INDEX = 0;
		public const int SAVEP_END = 1;

		public const int SAVEI_SAVEVER = 0;
		public const int SAVEI_YEAR = 1;
		public const int SAVEI_MONTH = 2;
		public const int SAVEI_WEEK = 3;
		public const int SAVEI_TIME = 4;
		public const int SAVEI_TIME_OLD = 5;
		public const int SAVEI_GAMESEC = 6;
		public const int SAVEI_CUSTOMER_INSTORE = 7;
		public const int SAVEI_FLAG = 8;
		public const int SAVEI_RIDE_TALK_CHARA = 9;
		public const int SAVEI_MAIN_BGM_GRADE = 10;
		public const int SAVEI_REPORT = 11;
		public const int SAVEI_GAME_SPEED = 12;
		public const int SAVEI_ENDING = 13;
		public const int SAVEI_LOGIN_FOLLOW = 14;
		public const int SAVEI_LOGIN_DAYS_MAX = 15;
		public const int SAVEI_END = 16;
		public const int FLAG_BROADCAST = 1;
		public const int FLAG_MERCHANT = 2;
		public const int FLAG_INVEST = 4;
		public const int FLAG_GUIDEBOOK = 8;
		public const int FLAG_EXPL_BUILD = 256;
		public const int FLAG_EXPL_BUILD_ROAD = 512;
		public const int FLAG_EXPL_CUSTOMER_FOLLOW = 1024;
		public const int FLAG_EXPL_GUIDEBOOK = 2048;
		public const int PLANSTATE_READY = 0;
		public const int PLANSTATE_EXEC = 1;

		public const int SAVEL_MONEY = 0;
		public const int SAVEL_END = 1;
		public const int SAVES_NAME = 0;
		public const int SAVES_END = 6;

		public const int SAVEB_DELAY_EVENTS = 0;
		public const int SAVEB_CONTESTDATA = 1;
		public const int SAVEB_GOODSCOMBIDATA = 2;
		public const int SAVEB_GOODSDATA = 3; 
		public const int SAVEB_GROWTYPEDATA = 4; 
		public const int SAVEB_GUESTDATA = 5;
		public const int SAVEB_CLERKDATA = 6;
		public const int SAVEB_ITEMDATA = 7;
		public const int SAVEB_LAYOUTDATA = 8;
		public const int SAVEB_MATERIALDATA = 9;
		public const int SAVEB_OPENINGHOURSDATA = 10;
		public const int SAVEB_POLICYDATA = 11;
		public const int SAVEB_SHELFDATA = 12;
		public const int SAVEB_STOREFORMDATA = 13;
		public const int SAVEB_TOWNMAPDATA = 14;
		public const int SAVEB_TOWNTENANTDATA = 15;
		public const int SAVEB_TOWNTENANTDATACATEGORY = 16;
		public const int SAVEB_TROPHYDATA = 17;
		public const int SAVEB_MAP = 18;
		public const int SAVEB_MAPTOWN = 19;
		public const int SAVEB_MAPCHIPTOWN = 20;
		public const int SAVEB_USERDATA = 21;
		public const int SAVEB_USERDATA2 = 22;
		
		public const int SAVEB_END = 23; 
		#endregion
		public const int WEEK_SECOND = 108000;
		public const int BASE_FRAMERATE = 20;
		public const int POPUP_ASSIST = 0;
		public const int POPUP_CAMERA = 1;
		public const int POPUP_MERCHANT = 2;
		public const int POPUP_CHARA = 3;
		public const int POPUP_HUMAN = 4;
		public const int POPSPEED = 8;
		public const int POPLENGTH = 44;
		public const int PMSG_LAYOUT = 0;
		public const int PMSG_INTARY = 1;
		public const int PMSG_ARG = 2;
		public const int PMSG_END = 3;
		public const int PMSGINT_START = 0;
		public const int PMSGINT_ID = 1;
		public const int PMSGINT_LENGTH = 2;
		public const int PMSGINT_KEY = 3;
		public const int PMSGINT_WAIT = 4;
		public const int PMSGINT_IS_ANIMATION = 5;
		public const int PMSGINT_CHARACTER = 6;
		public const int PMSGINT_END = 7;
		public const int MAP_MAX = 3;
		
		public Vector popupScriptBuffer_; 

		#region Data Def

		/* ゲーム設定 */
		public const int EVENT_ED_1 = 0;
		public const int EVENT_ED_HIGHSCORE_1 = 1;
		public const int EVENT_ED_HIGHSCORE_2 = 2;
		public const int EVENT_ED_2 = 3;
		public const int EVENT_INTRODUCTION = 4;
		public const int EVENT_SHOP_WELCOME = 5;
		public const int EVENT_SHOP_ALWAYS = 6;
		public const int EVENT_NONE_MONEY = 7;
		public const int EVENT_NONE_HEART = 8;
		public const int EVENT_NONE_COIN = 9;
		public const int EVENT_NONE_POINT = 10;
		public const int EVENT_NONE_TOWNBUDGET = 11;
		public const int EVENT_SHOP_NONE = 12;
		public const int EVENT_SHOP_NONE_SELL = 13;
		public const int EVENT_ITEM_NONE = 14;
		public const int EVENT_PRIPARE_SELECTSTOREFORM = 15;
		public const int EVENT_CONGRATS_NEWOPEN = 16;
		public const int EVENT_STORE_CLOSURE = 17;
		public const int EVENT_STORE_CLOSURE_TOWN = 18;
		public const int EVENT_STORE_CLOSURE_CLERK1 = 19;
		public const int EVENT_STORE_CLOSURE_CLERK2 = 20;
		public const int EVENT_STORE_CLOSURE_CLERK3 = 21;
		public const int EVENT_DISCOVER_SEARCHCLERK = 22;
		public const int EVENT_CLERKEMPLOY_COMMENT1 = 23;
		public const int EVENT_CLERKEMPLOY_COMMENT2 = 24;
		public const int EVENT_CLERKEMPLOY_COMMENT3 = 25;
		public const int EVENT_CLERKEMPLOY_RM_COMMENT1 = 26;
		public const int EVENT_CLERKEMPLOY_RM_COMMENT2 = 27;
		public const int EVENT_CLERKEMPLOY_RM_COMMENT3 = 28;
		public const int EVENT_NOWSEARCHCLERK = 29;
		public const int EVENT_NOTQUOTA_REMOVAL = 30;
		public const int EVENT_NEWOPEN_CLERKMANAGER_ADD = 31;
		public const int EVENT_NOTOPEN_MANAGER_NOTENOUGH = 32;
		public const int EVENT_ITEM0_BUSINESS = 33;
		public const int EVENT_ITEM0_EQUIP = 34;
		public const int EVENT_ITEM0_STRENGTH = 35;
		public const int EVENT_STORE_WITHDRAW = 36;
		public const int EVENT_ATTRACTION_SUCCESS = 37;
		public const int EVENT_ATTRACTION_FAIL = 38;
		public const int EVENT_ATTRACTION_CANNOT = 39;
		public const int EVENT_RIVAL_APPEAR = 40;
		public const int EVENT_SELECTION_CANDIDACY = 41;
		public const int EVENT_SELECTION_CANDIDACY_CANCEL = 42;
		public const int EVENT_SELECTION_PRI1 = 43;
		public const int EVENT_SELECTION_PRI2 = 44;
		public const int EVENT_SELECTION_LOSE = 45;
		public const int EVENT_SEARCH_NOT_ADD = 46;
		public const int EVENT_SEARCH_ADD_COMMENT1 = 47;
		public const int EVENT_SEARCH_ADD_COMMENT2 = 48;
		public const int EVENT_SEARCH_ADD_COMMENT3 = 49;
		public const int EVENT_SEARCH_ADD_COMMENT4 = 50;
		public const int EVENT_SEARCH_ADD_COMMENT5 = 51;
		public const int EVENT_SEARCH_NOT_CLERK = 52;
		public const int EVENT_POLICY_BUILD_ACTING_START = 53;
		public const int EVENT_POLICY_REDUCTION_ACTING_START = 54;
		public const int EVENT_POLICY_ATTRACTION_PRIPARE_START = 55;
		public const int EVENT_POLICY_ATTRACTION_PRIPARE_FINISH = 56;
		public const int EVENT_POLICY_EVENT_PRIPARE_START = 57;
		public const int EVENT_POLICY_EVENT_PRIPARE_FINISH = 58;
		public const int EVENT_POLICY_EVENT_ACTING_FINISH = 59;
		public const int EVENT_POLICY_ACTING_START_POPULARUP = 60;
		public const int EVENT_POLICY_ACTING_START_LANDPUP = 61;
		public const int EVENT_POLICY_ACTING_START_WALLETUP = 62;
		public const int EVENT_POLICY_ACTING_START_ENERGYUP = 63;
		public const int EVENT_POLICY_ACTING_START_BUILDSPEEDUP = 64;
		public const int EVENT_POLICY_ACTING_START_BUILDTECHNOLOGY = 65;
		public const int EVENT_POLICY_ACTING_START_TAXINCREASE = 66;
		public const int EVENT_POLICY_ACTING_START_TAXCUT = 67;
		public const int EVENT_POLICY_BUILDTECHNOLOGY_NOT_ENOUGH = 68;
		public const int EVENT_POLICY_ACTING = 69;
		public const int EVENT_LOSE_RIVALBATTLE = 70;
		public const int EVENT_ARRIVE_CONTEST = 71;
		public const int EVENT_CONTEST_WIN = 72;
		public const int EVENT_CONTEST_LOSE_CLERK = 73;
		public const int EVENT_CONTEST_LOSE_GOODS = 74;
		public const int EVENT_TROPHY0 = 75;
		public const int EVENT_RIVALMANAGER_APPEAR = 76;
		public const int EVENT_CHANGE_LAYOUT1 = 77;
		public const int EVENT_CLERK0 = 78;
		public const int EVENT_CLERK_MANAGER0 = 79;
		public const int EVENT_CLERK_PARTTIMEJOB0 = 80;
		public const int EVENT_NOTCHANGE_TROPHYPRIZE = 81;
		public const int EVENT_CLERKMANAGER_NOTDISMISSAL = 82;
		public const int EVENT_PARTTIMEJOB_NOTSEARCH = 83;
		public const int EVENT_MANAGER_NOTADD = 84;
		public const int EVENT_SETDISPLAYSHELF_GOODS = 85;
		public const int EVENT_NOT_SETDISPLAYSHELF = 86;
		public const int EVENT_TAX = 87;
		public const int EVENT_RETURN_STATEMAIN = 88;
		public const int EVENT_SETCLERKROOM_COMMENT1 = 89;
		public const int EVENT_SETCLERKROOM_COMMENT2 = 90;
		public const int EVENT_SETCLERKROOM_COMMENT3 = 91;
		public const int EVENT_GUESTAPPEARTERM_ELEMENT0 = 92;
		public const int EVENT_TEST_MENUOPEN = 93;
		public const int EVENT_TEST_DISCOVEROPENINGHOURS = 94;
		public const int EVENT_CHANGE_OPENNINGHOUR = 95;
		public const int EVENT_CHANGE_OPENNINGHOUR24 = 96;
		public const int EVENT_ANNOUNCE_RANKUPPRIZE = 97;
		public const int EVENT_DECIDE_RANKUPPRIZE = 98;
		public const int EVENT_NOW_RESEARCHING = 99;
		public const int EVENT_RESEARCH_COMMENT1 = 100;
		public const int EVENT_RESEARCH_COMMENT2 = 101;
		public const int EVENT_RESEARCH_COMMENT3 = 102;
		public const int EVENT_YEARREPORT_PRI = 103;
		public const int EVENT_YEARREPORT_BUDGE_INIT = 104;
		public const int EVENT_YEARREPORT_BUDGE_2 = 105;
		public const int EVENT_YEARREPORT_PLAYPOINT_PRI = 106;
		public const int EVENT_PLAYPOINT_REGIST_20YEAR = 107;
		public const int EVENT_END_CLERKYEARWINDOW = 108;
		public const int EVENT_PUP_ITEMSIZENOTFIT = 109;
		public const int EVENT_NOTSELECT_TRAVEL = 110;
		public const int EVENT_NOTPROVIDE_COOK = 111;
		public const int EVENT_SELECT_MATERIAL = 112;
		public const int EVENT_NOTSELECT_SHELF_NOTHAVE = 113;
		public const int EVENT_ADVERTISE_GUEST_NONE = 114;
		public const int EVENT_NEWAPPEAR_GUEST = 115;
		public const int EVENT_INVITE_NOW = 116;
		public const int EVENT_INVITE_ACT = 117;
		public const int EVENT_INVITE_SUCCESS_GUEST = 118;
		public const int EVENT_INVITE_FAIL_GUEST = 119;
		public const int EVENT_INVITE_FAIL_HISHO = 120;
		public const int EVENT_INVITE_GUEST_COME = 121;
		public const int EVENT_INVITE_GUEST_COME_COMMENT = 122;
		public const int EVENT_CHANGE_MATERIAL = 123;
		public const int EVENT_CHANGE_ADMISSIONFEES = 124;
		public const int EVENT_WITHDRAWAL_FROMMENU = 125;
		public const int EVENT_BUILD_STORENONE = 126;
		public const int EVENT_WITHDRAWAL_LASTONE = 127;
		public const int EVENT_STORE_NO_LONGER = 128;
		public const int EVENT_STOREMANAGE_UNTIL_ONE = 129;
		public const int EVENT_LEAVESTORE_MANAGER_NOTSELECT = 130;
		public const int EVENT_MANAGESTORE_UP_TO_3 = 131;
		public const int EVENT_MANAGELEAVESTORE_UP_TO_10 = 132;
		public const int EVENT_NOT_STORE_RELEASE = 133;
		public const int EVENT_NOT_CANDIDACY_NONE = 134;
		public const int EVENT_NOT_CANDIDACY_STOREMANAGER = 135;
		public const int EVENT_NOT_ENOUGH_MATERIAL = 136;
		public const int EVENT_SAVE_GROWTYPE = 137;
		public const int EVENT_GROWTYPE_NOTBUDGE = 138;
		public const int EVENT_COOKMENU_NONE = 139;
		public const int EVENT_NOT_GET_STOREFORM = 140;
		public const int EVENT_NOT_PUP_CHANGECART = 141;
		public const int EVENT_INIT_BUILDCOST_MAX = 142;
		public const int EVENT_INIT_CLERKCOST_MAX = 143;
		public const int EVENT_CLERKCOST_MAX = 144;
		public const int EVENT_INIT_TEAMWORK_MAX = 145;
		public const int EVENT_SELECT_FIRST_STORE = 146;
		public const int EVENT_SELECT_FIRST_STORE_DETERMINE = 147;
		public const int EVENT_ITEMUSE_NOT_SALE = 148;
		public const int EVENT_ITEMUSE_NOT1 = 149;
		public const int EVENT_ITEMUSE_NOT2 = 150;
		public const int EVENT_INIT_SALE = 151;
		public const int EVENT_PROVIDE_ONE_OR_MORE = 152;
		public const int EVENT_CHANGE_STOREMANAGER_COMMENT = 153;
		public const int EVENT_INIT_BUILD_REGI = 154;
		public const int EVENT_INIT_BUILD_MOVE = 155;
		public const int EVENT_INIT_BUILD_WAREHOUSE = 156;
		public const int EVENT_INIT_BUILD_RESTROOM = 157;
		public const int EVENT_INIT_BUILD_KITCHEN = 158;
		public const int EVENT_INIT_BUILD_OUT = 159;
		public const int EVENT_INIT_BUILD_BICYCLE = 160;
		public const int EVENT_INIT_MENU_RESEARCH = 161;
		public const int EVENT_INIT_MENU_POLICY = 162;
		public const int EVENT_INIT_MENU_STOREFORM = 163;
		public const int EVENT_INIT_MENU_OPENINGHOUR = 164;
		public const int EVENT_INIT_SHELFINFO_TICKET = 165;
		public const int EVENT_INIT_RIVAL = 166;
		public const int EVENT_INIT_BUILD_GOODSHAVE0 = 167;
		public const int EVENT_INIT_RESEARCH_FINISH = 168;
		public const int EVENT_INIT_BUILD_INTEREST_SHELF = 169;
		public const int EVENT_INIT_DISCOVER_GETCHANCE1 = 170;
		public const int EVENT_INIT_RESEARCH_SELECTNEW = 171;
		public const int EVENT_INIT_COIN_SHOP = 172;
		public const int EVENT_INIT_EXPLAIN_QUOTA = 173;
		public const int EVENT_INIT_CLERK_ROLE_WINDOW = 174;
		public const int EVENT_INIT_CLERK_CHANGE_BELONG = 175;
		public const int EVENT_PUP_BONUS = 176;
		public const int EVENT_SHOP_BUSINESS = 177;
		public const int EVENT_SHOP_EQUIP = 178;
		public const int EVENT_SHOP_STRENGTH = 179;
		public const int EVENT_SHOP_SELL = 180;
		public const int EVENT_GETCHANCE_NOT_PHYSICAL = 181;
		public const int EVENT_TIRED_NOT_STUDY = 182;
		public const int EVENT_NOT_EXIST_REGI = 183;
		public const int EVENT_GETCHANCE_PRI_TRESURE = 184;
		public const int EVENT_NOT_EXIST_KITCHENSHELF = 185;
		public const int EVENT_INIT_LAYOUT_WINDOW = 186;
		public const int EVENT_INIT_MAP0 = 187;
		public const int EVENT_INIT_BUILD_KITCHEN2 = 188;
		public const int EVENT_PUP_ITEM_NONE = 189;
		public const int EVENT_INIT_NOT_ROUTE = 190;
		public const int EVENT_NOTDISMISSAL_RESEARCH = 191;
		public const int EVENT_QUOTA_SUCCESS = 192;
		public const int EVENT_COOK_SHORTAGE_MATERIAL = 193;
		public const int EVENT_NOTGET_GUIDE = 194;
		public const int EVENT_INIT_BUILDWINDOW = 195;
		public const int ENDING_YEAR = 15;
		#endregion

		#region Game Def
		public const int GOBJTYPE_PLAYER = 0;
		public const int GOBJTYPE_PLAYER_FUKIDASHI = 1;
		public const int GOBJTYPE_PLAYER_USERMODE = 2;
		public const int GOBJTYPE_MAPCHIP_INSTORE = 3;
		public const int GOBJTYPE_MAPCHIP_INSTORE_NIGHT = 4;
		public const int GOBJTYPE_MAPCHIP_OUTSTORE = 5;
		public const int GOBJTYPE_MAPCHIP_OUTSTORE_NIGHT = 6;
		public const int GOBJTYPE_MAPCHIP_AUTODOOR = 7;
		public const int GOBJTYPE_MAPCHIP_SPSHELF = 8;
		public const int GOBJTYPE_MAPCHIP_WALL = 9;// visibility change wall and other 2009/12/19
		public const int GOBJTYPE_MAPCHIP_ROOF = 10;
		public const int GOBJTYPE_MAPCHIP_ROOF_NIGHT = 11;
		public const int GOBJTYPE_MAPCHIPTOWN = 12;
		public const int GOBJTYPE_MAPCHIPTOWN_SEA = 13;
		public const int GOBJTYPE_MAPCHIPTOWN_NIGHT = 14;
		public const int GOBJTYPE_MAPCHIPTOWN_FUKIDASHI = 15;
		public const int GOBJTYPE_COM_SEB = 16;
		public const int GOBJTYPE_COM_SEB2 = 17;
		public const int GOBJTYPE_COM_SEB2_NIGHT = 18;
		public const int GOBJTYPE_COM_SEB2_DARK = 19;
		public const int GOBJTYPE_COM_IMG = 20;
		public const int GOBJTYPE_AUTODOOR = 21;
		public const int GOBJTYPE_EFFECT_SEB = 22;
		public const int GOBJTYPE_FUKIDASHI = 23;
		public const int GOBJTYPE_ICON = 24;
		public const int GOBJTYPE_HUMAN_SEB = 25;
		public const int GOBJTYPE_POLICY_EVENTBOARD = 26;
		public const int GOBJTYPE_PLAYER_CLERKROOM = 27;
		public const int GOBJTYPE_PLAYER_EXP = 28;
		public const int GOBJTYPEBITS_ALL = -1;

		public const int GOBJP_TYPE = 0;
		public const int GOBJP_ID = 1;
		public const int GOBJP_DEPTH = 2;
		public const int GOBJP_IMG = 3;
		public const int GOBJP_SEB = 4;
		public const int GOBJP_FRAME = 5;
		public const int GOBJP_X = 6;
		public const int GOBJP_Y = 7;
		public const int GOBJP_ALPHA = 8;
		public const int GOBJP_END = 9;
		#endregion

		#region Game Z-Def
		public const int ZSCALE = 200;
		
		public const int ZLIST_TMP = 0;
		public const int ZLIST_END = 1;
        #endregion
		#region GObj Def
		public const int CONNER_NORMAL = 0;
		public const int CONNER_TALK = 1;
		public const int EFTYPE_NO = 0;
		public const int EFTYPE_VSTOP = 1;
		public const int EFTYPE_VSTOP_YOKO = 2;
		public const int EFTYPE_PARABOLA = 3;
		public const int EFTYPE_VELOCITY = 4;
		public const int EFTYPE_ANIME = 5;
		public const int EFTYPE_H_FUKIDASHI = 6;
		public const int EFTYPE_HEART = 7;
		public const int EFTYPE_HEART2 = 8;
		public const int EFTYPE_COIN_AROUND = 9;
		public const int EFTYPE_MOVEPOS = 10;
		public const int EFTYPE_CAL_VALUE = 11;
		public const int EFTYPE_RESEARCH_GETEXP = 12;
		public const int EFDISX_HEART = 6;
		public static float[] EFPY_HEART = {-10, -4, -3, 0, 2, 3, 4, 5, 6, 7, 7, 8, 9, 9, 10};

		public const int EFDISY_HEART = 10;
		public const int EFID_GETMONEY = 0;
		public const int EFID_HEART = 1;
		public const int EFID_GETITEM = 2;
		public const int EFID_KIRAKIRA = 3;
		public const int EFID_DAMAGE = 4;
		public const int EFID_MISS = 5;
		public const int EFID_FUKIDASHI_FEEL = 6;
		public const int EFID_OPEN = 7;
		public const int EFID_GET_TRESURE = 8;
		public const int EFID_GET_KITCHEN_COOKING = 9;
		public const int EFID_H_FUKIDASHI = 10;
		public const int EFID_H_FUKIDASHI_GOODS = 11;
		public const int EFID_H_FUKIDASHI_ICON = 12;
		public const int EFID_SMOKE00 = 13;
		public const int EFID_SANDCLOUD00 = 14;
		public const int EFID_SEARCH_GETEXP = 15;
		public const int EFID_MINISATISFYPOINT = 16;
		public const int EFID_NOTEONESELF = 17;
		public const int EFID_WALLETITEM = 18;
		public const int EFID_WALLETITEM_ONLYITEM = 19;
		public const int EFID_SUB_ICON_MOVE = 20;
		public const int EFID_SUB_ICON_MOVE_V0 = 21;
		public const int EFID_SUB_TRESURE_KIRAKIRA_ = 22;
		public const int EFID_SUB_PUPEFF_SUMEXP = 23;
		public const int EFID_SUB_FIREWORKS = 24;
		public const int EFID_SUB_DROPITEM = 25;
		public const int EFID_MAX = 26;
		#endregion
		#region Game GFunc Def
		public const int ED_TYPE = 0;
		public const int ED_DIS = 1;
		public const int ED_TIME = 2;
		public const int ED_END = 3;
		public const int OFF_M_SY = 100;
		public Map[] maps_;
		public MapTown mapTown_;
		public MapchipTown[][] mapchipTown_;
		public int[][] mapchipRival_;
		public ShelfData[] shelfData_;
		public MapchipData[] mapchipData_;
		public MapchipTownData[] mapchipTownData_;
		
		#endregion
		
		public GuestData[] guestData_;
		public int[] guestDataFaceImgY_;
		public GrowTypeData[] growTypeData_;
		public ContestData[] contestData_;
		public StoreFormData[] storeFormData_;
		public ItemData[] itemData_;
		public MaterialData[] materialData_;
		public GoodsData[] goodsData_;
		public GoodsCombiData[] goodsCombiData_;
		public TrophyData[] trophyData_;
		public RankUpPrizeData[] rankUpPrizeData_;
		public LayoutData[] layoutData_;
		public TownTenantData[] townTenantData_;
		public TownTenantDataCategory[] townTenantDataCategory_;
		public TownMapData[] townMapData_;
		public PolicyData[] policyData_;
		public int[][] yearRanking_;
		public string[] townPointExplain_;
		public OpeningHoursData[] openingHoursData_;
		public RouletteData[] rouletteData_;
		public string[] manualTexts_;
		public Lineup[] lineupList_;
		public const bool CH_SOUND = false;
		public const int POPUP_BASETIME = 80;
		public EventData[] eventData_;
		public int[] eventNum_;
		public FastVector delayEvents_;
		public const int PUPLVUP_DATA = 0;
		public const int PUPLVUP_ADD = 1;
		public const int PUPLVUP_MAX = 2;
		public int saveLine_ = 0;
		public int errorLine = 0;
		public int[] effectV0_;
		public int[] effectA_;
		private const int POPMEG_H1 = 18;
		private const int POPMEG_H2 = 20;
		private const int EN_POPUP_FONTSIZE = 12;
		public static string[] talks_;
		public const int HELPMSG_MODE_MONEY = 0;
		public const int HELPMSG_MODE_HEART = 1;
		public const int HELPMSG_MODE_COIN = 2;
		public const int DIRECT_UP = 0;
		public const int DIRECT_DOWN = 2;
		public const int DIRECT_LEFT = 3;
		public const int DIRECT_RIGHT = 1;
		public const sbyte ERR_NUM = -1;
		public const sbyte NO = 1;
		public const sbyte YES = 0;
		public int settleX_ = 0;
		public int settleY_ = 0;
        
	}
}
