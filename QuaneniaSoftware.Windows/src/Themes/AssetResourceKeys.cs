namespace QuaneniaSoftware.Windows.Themes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Quanenia Theme Manager", "1.0.0.0")]
    public static partial class AssetResourceKeys {
        
        private static System.Windows.ComponentResourceKey AssetKey001;
        
        private static System.Windows.ComponentResourceKey AssetKey002;
        
        private static System.Windows.ComponentResourceKey AssetKey003;
        
        private static System.Windows.ComponentResourceKey AssetKey004;
        
        private static System.Windows.ComponentResourceKey AssetKey005;
        
        private static System.Windows.ComponentResourceKey AssetKey006;
        
        private static System.Windows.ComponentResourceKey AssetKey007;
        
        private static System.Windows.ComponentResourceKey AssetKey008;
        
        private static System.Windows.ComponentResourceKey AssetKey009;
        
        private static System.Windows.ComponentResourceKey AssetKey010;
        
        private static System.Windows.ComponentResourceKey AssetKey011;
        
        private static System.Windows.ComponentResourceKey AssetKey012;
        
        private static System.Windows.ComponentResourceKey AssetKey013;
        
        private static System.Windows.ComponentResourceKey AssetKey014;
        
        private static System.Windows.ComponentResourceKey AssetKey015;
        
        private static System.Windows.ComponentResourceKey AssetKey016;
        
        private static System.Windows.ComponentResourceKey AssetKey017;
        
        private static System.Windows.ComponentResourceKey AssetKey018;
        
        private static System.Windows.ComponentResourceKey AssetKey019;
        
        private static System.Windows.ComponentResourceKey AssetKey020;
        
        private static System.Windows.ComponentResourceKey AssetKey021;
        
        private static System.Windows.ComponentResourceKey AssetKey022;
        
        private static System.Windows.ComponentResourceKey AssetKey023;
        
        private static System.Windows.ComponentResourceKey AssetKey024;
        
        private static System.Windows.ComponentResourceKey AssetKey025;
        
        private static System.Windows.ComponentResourceKey AssetKey026;
        
        private static System.Windows.ComponentResourceKey AssetKey027;
        
        private static System.Windows.ComponentResourceKey AssetKey028;
        
        private static System.Windows.ComponentResourceKey AssetKey029;
        
        private static System.Windows.ComponentResourceKey AssetKey030;
        
        private static System.Windows.ComponentResourceKey AssetKey031;
        
        private static System.Windows.ComponentResourceKey AssetKey032;
        
        private static System.Windows.ComponentResourceKey AssetKey033;
        
        private static System.Windows.ComponentResourceKey AssetKey034;
        
        private static System.Windows.ComponentResourceKey AssetKey035;
        
        private static System.Windows.ComponentResourceKey AssetKey036;
        
        private static System.Windows.ComponentResourceKey AssetKey037;
        
        private static System.Windows.ComponentResourceKey AssetKey038;
        
        private static System.Windows.ComponentResourceKey AssetKey039;
        
        private static System.Windows.ComponentResourceKey AssetKey040;
        
        private static System.Windows.ComponentResourceKey AssetKey041;
        
        private static System.Windows.ComponentResourceKey AssetKey042;
        
        private static System.Windows.ComponentResourceKey AssetKey043;
        
        private static System.Windows.ComponentResourceKey AssetKey044;
        
        private static System.Windows.ComponentResourceKey AssetKey045;
        
        private static System.Windows.ComponentResourceKey AssetKey046;
        
        private static System.Windows.ComponentResourceKey AssetKey047;
        
        private static System.Windows.ComponentResourceKey AssetKey048;
        
        private static System.Windows.ComponentResourceKey AssetKey049;
        
        private static System.Windows.ComponentResourceKey AssetKey050;
        
        private static System.Windows.ComponentResourceKey AssetKey051;
        
        private static System.Windows.ComponentResourceKey AssetKey052;
        
        private static System.Windows.ComponentResourceKey AssetKey053;
        
        private static System.Windows.ComponentResourceKey AssetKey054;
        
        private static System.Windows.ComponentResourceKey AssetKey055;
        
        private static System.Windows.ComponentResourceKey AssetKey056;
        
        private static System.Windows.ComponentResourceKey AssetKey057;
        
        private static System.Windows.ComponentResourceKey AssetKey058;
        
        private static System.Windows.ComponentResourceKey AssetKey059;
        
        private static System.Windows.ComponentResourceKey AssetKey060;
        
        private static System.Windows.ComponentResourceKey AssetKey061;
        
        private static System.Windows.ComponentResourceKey AssetKey062;
        
        private static System.Windows.ComponentResourceKey AssetKey063;
        
        private static System.Windows.ComponentResourceKey AssetKey064;
        
        private static System.Windows.ComponentResourceKey AssetKey065;
        
        private static System.Windows.ComponentResourceKey AssetKey066;
        
        private static System.Windows.ComponentResourceKey AssetKey067;
        
        private static System.Windows.ComponentResourceKey AssetKey068;
        
        private static System.Windows.ComponentResourceKey AssetKey069;
        
        private static System.Windows.ComponentResourceKey AssetKey070;
        
        private static System.Windows.ComponentResourceKey AssetKey071;
        
        private static System.Windows.ComponentResourceKey AssetKey072;
        
        private static System.Windows.ComponentResourceKey AssetKey073;
        
        private static System.Windows.ComponentResourceKey AssetKey074;
        
        private static System.Windows.ComponentResourceKey AssetKey075;
        
        private static System.Windows.ComponentResourceKey AssetKey076;
        
        private static System.Windows.ComponentResourceKey AssetKey077;
        
        private static System.Windows.ComponentResourceKey AssetKey078;
        
        private static System.Windows.ComponentResourceKey AssetKey079;
        
        private static System.Windows.ComponentResourceKey AssetKey080;
        
        private static System.Windows.ComponentResourceKey AssetKey081;
        
        private static System.Windows.ComponentResourceKey AssetKey082;
        
        private static System.Windows.ComponentResourceKey AssetKey083;
        
        private static System.Windows.ComponentResourceKey AssetKey084;
        
        private static System.Windows.ComponentResourceKey AssetKey085;
        
        private static System.Windows.ComponentResourceKey AssetKey086;
        
        private static System.Windows.ComponentResourceKey AssetKey087;
        
        private static System.Windows.ComponentResourceKey AssetKey088;
        
        private static System.Windows.ComponentResourceKey AssetKey089;
        
        private static System.Windows.ComponentResourceKey AssetKey090;
        
        private static System.Windows.ComponentResourceKey AssetKey091;
        
        private static System.Windows.ComponentResourceKey AssetKey092;
        
        private static System.Windows.ComponentResourceKey AssetKey093;
        
        private static System.Windows.ComponentResourceKey AssetKey094;
        
        private static System.Windows.ComponentResourceKey AssetKey095;
        
        private static System.Windows.ComponentResourceKey AssetKey096;
        
        private static System.Windows.ComponentResourceKey AssetKey097;
        
        private static System.Windows.ComponentResourceKey AssetKey098;
        
        private static System.Windows.ComponentResourceKey AssetKey099;
        
        private static System.Windows.ComponentResourceKey AssetKey100;
        
        private static System.Windows.ComponentResourceKey AssetKey101;
        
        private static System.Windows.ComponentResourceKey AssetKey102;
        
        private static System.Windows.ComponentResourceKey AssetKey103;
        
        private static System.Windows.ComponentResourceKey AssetKey104;
        
        private static System.Windows.ComponentResourceKey AssetKey105;
        
        private static System.Windows.ComponentResourceKey AssetKey106;
        
        private static System.Windows.ComponentResourceKey AssetKey107;
        
        private static System.Windows.ComponentResourceKey AssetKey108;
        
        private static System.Windows.ComponentResourceKey AssetKey109;
        
        private static System.Windows.ComponentResourceKey AssetKey110;
        
        private static System.Windows.ComponentResourceKey AssetKey111;
        
        private static System.Windows.ComponentResourceKey AssetKey112;
        
        private static System.Windows.ComponentResourceKey AssetKey113;
        
        private static System.Windows.ComponentResourceKey AssetKey114;
        
        private static System.Windows.ComponentResourceKey AssetKey115;
        
        private static System.Windows.ComponentResourceKey AssetKey116;
        
        private static System.Windows.ComponentResourceKey AssetKey117;
        
        private static System.Windows.ComponentResourceKey AssetKey118;
        
        private static System.Windows.ComponentResourceKey AssetKey119;
        
        private static System.Windows.ComponentResourceKey AssetKey120;
        
        private static System.Windows.ComponentResourceKey AssetKey121;
        
        private static System.Windows.ComponentResourceKey AssetKey122;
        
        private static System.Windows.ComponentResourceKey AssetKey123;
        
        private static System.Windows.ComponentResourceKey AssetKey124;
        
        private static System.Windows.ComponentResourceKey AssetKey125;
        
        private static System.Windows.ComponentResourceKey AssetKey126;
        
        private static System.Windows.ComponentResourceKey AssetKey127;
        
        private static System.Windows.ComponentResourceKey AssetKey128;
        
        private static System.Windows.ComponentResourceKey AssetKey129;
        
        private static System.Windows.ComponentResourceKey AssetKey130;
        
        private static System.Windows.ComponentResourceKey AssetKey131;
        
        private static System.Windows.ComponentResourceKey AssetKey132;
        
        private static System.Windows.ComponentResourceKey AssetKey133;
        
        private static System.Windows.ComponentResourceKey AssetKey134;
        
        private static System.Windows.ComponentResourceKey AssetKey135;
        
        private static System.Windows.ComponentResourceKey AssetKey136;
        
        private static System.Windows.ComponentResourceKey AssetKey137;
        
        private static System.Windows.ComponentResourceKey AssetKey138;
        
        private static System.Windows.ComponentResourceKey AssetKey139;
        
        private static System.Windows.ComponentResourceKey AssetKey140;
        
        private static System.Windows.ComponentResourceKey AssetKey141;
        
        private static System.Windows.ComponentResourceKey AssetKey142;
        
        private static System.Windows.ComponentResourceKey AssetKey143;
        
        private static System.Windows.ComponentResourceKey AssetKey144;
        
        private static System.Windows.ComponentResourceKey AssetKey145;
        
        private static System.Windows.ComponentResourceKey AssetKey146;
        
        private static System.Windows.ComponentResourceKey AssetKey147;
        
        private static System.Windows.ComponentResourceKey AssetKey148;
        
        private static System.Windows.ComponentResourceKey AssetKey149;
        
        private static System.Windows.ComponentResourceKey AssetKey150;
        
        private static System.Windows.ComponentResourceKey AssetKey151;
        
        private static System.Windows.ComponentResourceKey AssetKey152;
        
        private static System.Windows.ComponentResourceKey AssetKey153;
        
        private static System.Windows.ComponentResourceKey AssetKey154;
        
        private static System.Windows.ComponentResourceKey AssetKey155;
        
        private static System.Windows.ComponentResourceKey AssetKey156;
        
        private static System.Windows.ComponentResourceKey AssetKey157;
        
        private static System.Windows.ComponentResourceKey AssetKey158;
        
        private static System.Windows.ComponentResourceKey AssetKey159;
        
        private static System.Windows.ComponentResourceKey AssetKey160;
        
        private static System.Windows.ComponentResourceKey AssetKey161;
        
        private static System.Windows.ComponentResourceKey AssetKey162;
        
        private static System.Windows.ComponentResourceKey AssetKey163;
        
        private static System.Windows.ComponentResourceKey AssetKey164;
        
        private static System.Windows.ComponentResourceKey AssetKey165;
        
        private static System.Windows.ComponentResourceKey AssetKey166;
        
        private static System.Windows.ComponentResourceKey AssetKey167;
        
        private static System.Windows.ComponentResourceKey AssetKey168;
        
        private static System.Windows.ComponentResourceKey AssetKey169;
        
        private static System.Windows.ComponentResourceKey AssetKey170;
        
        private static System.Windows.ComponentResourceKey AssetKey171;
        
        private static System.Windows.ComponentResourceKey AssetKey172;
        
        private static System.Windows.ComponentResourceKey AssetKey173;
        
        private static System.Windows.ComponentResourceKey AssetKey174;
        
        private static System.Windows.ComponentResourceKey AssetKey175;
        
        private static System.Windows.ComponentResourceKey AssetKey176;
        
        private static System.Windows.ComponentResourceKey AssetKey177;
        
        private static System.Windows.ComponentResourceKey AssetKey178;
        
        private static System.Windows.ComponentResourceKey AssetKey179;
        
        private static System.Windows.ComponentResourceKey AssetKey180;
        
        private static System.Windows.ComponentResourceKey AssetKey181;
        
        private static System.Windows.ComponentResourceKey AssetKey182;
        
        private static System.Windows.ComponentResourceKey AssetKey183;
        
        private static System.Windows.ComponentResourceKey AssetKey184;
        
        private static System.Windows.ComponentResourceKey AssetKey185;
        
        private static System.Windows.ComponentResourceKey AssetKey186;
        
        private static System.Windows.ComponentResourceKey AssetKey187;
        
        private static System.Windows.ComponentResourceKey AssetKey188;
        
        private static System.Windows.ComponentResourceKey AssetKey189;
        
        private static System.Windows.ComponentResourceKey AssetKey190;
        
        private static System.Windows.ComponentResourceKey AssetKey191;
        
        private static System.Windows.ComponentResourceKey AssetKey192;
        
        private static System.Windows.ComponentResourceKey AssetKey193;
        
        private static System.Windows.ComponentResourceKey AssetKey194;
        
        private static System.Windows.ComponentResourceKey AssetKey195;
        
        private static System.Windows.ComponentResourceKey AssetKey196;
        
        private static System.Windows.ComponentResourceKey AssetKey197;
        
        private static System.Windows.ComponentResourceKey AssetKey198;
        
        private static System.Windows.ComponentResourceKey AssetKey199;
        
        private static System.Windows.ComponentResourceKey AssetKey200;
        
        private static System.Windows.ComponentResourceKey AssetKey201;
        
        private static System.Windows.ComponentResourceKey AssetKey202;
        
        private static System.Windows.ComponentResourceKey AssetKey203;
        
        private static System.Windows.ComponentResourceKey AssetKey204;
        
        private static System.Windows.ComponentResourceKey AssetKey205;
        
        private static System.Windows.ComponentResourceKey AssetKey206;
        
        private static System.Windows.ComponentResourceKey AssetKey207;
        
        private static System.Windows.ComponentResourceKey AssetKey208;
        
        private static System.Windows.ComponentResourceKey AssetKey209;
        
        private static System.Windows.ComponentResourceKey AssetKey210;
        
        private static System.Windows.ComponentResourceKey AssetKey211;
        
        private static System.Windows.ComponentResourceKey AssetKey212;
        
        private static System.Windows.ComponentResourceKey AssetKey213;
        
        private static System.Windows.ComponentResourceKey AssetKey214;
        
        private static System.Windows.ComponentResourceKey AssetKey215;
        
        private static System.Windows.ComponentResourceKey AssetKey216;
        
        private static System.Windows.ComponentResourceKey AssetKey217;
        
        private static System.Windows.ComponentResourceKey AssetKey218;
        
        private static System.Windows.ComponentResourceKey AssetKey219;
        
        private static System.Windows.ComponentResourceKey AssetKey220;
        
        private static System.Windows.ComponentResourceKey AssetKey221;
        
        private static System.Windows.ComponentResourceKey AssetKey222;
        
        private static System.Windows.ComponentResourceKey AssetKey223;
        
        private static System.Windows.ComponentResourceKey AssetKey224;
        
        private static System.Windows.ComponentResourceKey AssetKey225;
        
        private static System.Windows.ComponentResourceKey AssetKey226;
        
        private static System.Windows.ComponentResourceKey AssetKey227;
        
        private static System.Windows.ComponentResourceKey AssetKey228;
        
        private static System.Windows.ComponentResourceKey AssetKey229;
        
        private static System.Windows.ComponentResourceKey AssetKey230;
        
        private static System.Windows.ComponentResourceKey AssetKey231;
        
        private static System.Windows.ComponentResourceKey AssetKey232;
        
        private static System.Windows.ComponentResourceKey AssetKey233;
        
        private static System.Windows.ComponentResourceKey AssetKey234;
        
        private static System.Windows.ComponentResourceKey AssetKey235;
        
        private static System.Windows.ComponentResourceKey AssetKey236;
        
        private static System.Windows.ComponentResourceKey AssetKey237;
        
        private static System.Windows.ComponentResourceKey AssetKey238;
        
        private static System.Windows.ComponentResourceKey AssetKey239;
        
        private static System.Windows.ComponentResourceKey AssetKey240;
        
        private static System.Windows.ComponentResourceKey AssetKey241;
        
        private static System.Windows.ComponentResourceKey AssetKey242;
        
        private static System.Windows.ComponentResourceKey AssetKey243;
        
        private static System.Windows.ComponentResourceKey AssetKey244;
        
        private static System.Windows.ComponentResourceKey AssetKey245;
        
        private static System.Windows.ComponentResourceKey AssetKey246;
        
        private static System.Windows.ComponentResourceKey AssetKey247;
        
        private static System.Windows.ComponentResourceKey AssetKey248;
        
        private static System.Windows.ComponentResourceKey AssetKey249;
        
        private static System.Windows.ComponentResourceKey AssetKey250;
        
        private static System.Windows.ComponentResourceKey AssetKey251;
        
        private static System.Windows.ComponentResourceKey AssetKey252;
        
        private static System.Windows.ComponentResourceKey AssetKey253;
        
        private static System.Windows.ComponentResourceKey AssetKey254;
        
        private static System.Windows.ComponentResourceKey AssetKey255;
        
        private static System.Windows.ComponentResourceKey AssetKey256;
        
        private static System.Windows.ComponentResourceKey AssetKey257;
        
        private static System.Windows.ComponentResourceKey AssetKey258;
        
        private static System.Windows.ComponentResourceKey AssetKey259;
        
        private static System.Windows.ComponentResourceKey AssetKey260;
        
        private static System.Windows.ComponentResourceKey AssetKey261;
        
        private static System.Windows.ComponentResourceKey AssetKey262;
        
        private static System.Windows.ComponentResourceKey AssetKey263;
        
        private static System.Windows.ComponentResourceKey AssetKey264;
        
        private static System.Windows.ComponentResourceKey AssetKey265;
        
        private static System.Windows.ComponentResourceKey AssetKey266;
        
        private static System.Windows.ComponentResourceKey AssetKey267;
        
        private static System.Windows.ComponentResourceKey AssetKey268;
        
        private static System.Windows.ComponentResourceKey AssetKey269;
        
        private static System.Windows.ComponentResourceKey AssetKey270;
        
        private static System.Windows.ComponentResourceKey AssetKey271;
        
        private static System.Windows.ComponentResourceKey AssetKey272;
        
        private static System.Windows.ComponentResourceKey AssetKey273;
        
        private static System.Windows.ComponentResourceKey AssetKey274;
        
        private static System.Windows.ComponentResourceKey AssetKey275;
        
        private static System.Windows.ComponentResourceKey AssetKey276;
        
        private static System.Windows.ComponentResourceKey AssetKey277;
        
        private static System.Windows.ComponentResourceKey AssetKey278;
        
        private static System.Windows.ComponentResourceKey AssetKey279;
        
        private static System.Windows.ComponentResourceKey AssetKey280;
        
        private static System.Windows.ComponentResourceKey AssetKey281;
        
        private static System.Windows.ComponentResourceKey AssetKey282;
        
        private static System.Windows.ComponentResourceKey AssetKey283;
        
        private static System.Windows.ComponentResourceKey AssetKey284;
        
        private static System.Windows.ComponentResourceKey AssetKey285;
        
        private static System.Windows.ComponentResourceKey AssetKey286;
        
        private static System.Windows.ComponentResourceKey AssetKey287;
        
        private static System.Windows.ComponentResourceKey AssetKey288;
        
        private static System.Windows.ComponentResourceKey AssetKey289;
        
        private static System.Windows.ComponentResourceKey AssetKey290;
        
        private static System.Windows.ComponentResourceKey AssetKey291;
        
        private static System.Windows.ComponentResourceKey AssetKey292;
        
        private static System.Windows.ComponentResourceKey AssetKey293;
        
        private static System.Windows.ComponentResourceKey AssetKey294;
        
        private static System.Windows.ComponentResourceKey AssetKey295;
        
        private static System.Windows.ComponentResourceKey AssetKey296;
        
        private static System.Windows.ComponentResourceKey AssetKey297;
        
        private static System.Windows.ComponentResourceKey AssetKey298;
        
        private static System.Windows.ComponentResourceKey AssetKey299;
        
        private static System.Windows.ComponentResourceKey AssetKey300;
        
        private static System.Windows.ComponentResourceKey AssetKey301;
        
        private static System.Windows.ComponentResourceKey AssetKey302;
        
        private static System.Windows.ComponentResourceKey AssetKey303;
        
        private static System.Windows.ComponentResourceKey AssetKey304;
        
        private static System.Windows.ComponentResourceKey AssetKey305;
        
        private static System.Windows.ComponentResourceKey AssetKey306;
        
        private static System.Windows.ComponentResourceKey AssetKey307;
        
        private static System.Windows.ComponentResourceKey AssetKey308;
        
        private static System.Windows.ComponentResourceKey AssetKey309;
        
        private static System.Windows.ComponentResourceKey AssetKey310;
        
        private static System.Windows.ComponentResourceKey AssetKey311;
        
        private static System.Windows.ComponentResourceKey AssetKey312;
        
        private static System.Windows.ComponentResourceKey AssetKey313;
        
        private static System.Windows.ComponentResourceKey AssetKey314;
        
        private static System.Windows.ComponentResourceKey AssetKey315;
        
        private static System.Windows.ComponentResourceKey AssetKey316;
        
        private static System.Windows.ComponentResourceKey AssetKey317;
        
        private static System.Windows.ComponentResourceKey AssetKey318;
        
        private static System.Windows.ComponentResourceKey AssetKey319;
        
        private static System.Windows.ComponentResourceKey AssetKey320;
        
        private static System.Windows.ComponentResourceKey AssetKey321;
        
        private static System.Windows.ComponentResourceKey AssetKey322;
        
        private static System.Windows.ComponentResourceKey AssetKey323;
        
        private static System.Windows.ComponentResourceKey AssetKey324;
        
        private static System.Windows.ComponentResourceKey AssetKey325;
        
        private static System.Windows.ComponentResourceKey AssetKey326;
        
        private static System.Windows.ComponentResourceKey AssetKey327;
        
        private static System.Windows.ComponentResourceKey AssetKey328;
        
        private static System.Windows.ComponentResourceKey AssetKey329;
        
        private static System.Windows.ComponentResourceKey AssetKey330;
        
        private static System.Windows.ComponentResourceKey AssetKey331;
        
        private static System.Windows.ComponentResourceKey AssetKey332;
        
        private static System.Windows.ComponentResourceKey AssetKey333;
        
        private static System.Windows.ComponentResourceKey AssetKey334;
        
        private static System.Windows.ComponentResourceKey AssetKey335;
        
        private static System.Windows.ComponentResourceKey AssetKey336;
        
        private static System.Windows.ComponentResourceKey AssetKey337;
        
        private static System.Windows.ComponentResourceKey AssetKey338;
        
        private static System.Windows.ComponentResourceKey AssetKey339;
        
        private static System.Windows.ComponentResourceKey AssetKey340;
        
        private static System.Windows.ComponentResourceKey AssetKey341;
        
        private static System.Windows.ComponentResourceKey AssetKey342;
        
        private static System.Windows.ComponentResourceKey AssetKey343;
        
        private static System.Windows.ComponentResourceKey AssetKey344;
        
        private static System.Windows.ComponentResourceKey AssetKey345;
        
        private static System.Windows.ComponentResourceKey AssetKey346;
        
        private static System.Windows.ComponentResourceKey AssetKey347;
        
        private static System.Windows.ComponentResourceKey AssetKey348;
        
        private static System.Windows.ComponentResourceKey AssetKey349;
        
        private static System.Windows.ComponentResourceKey AssetKey350;
        
        private static System.Windows.ComponentResourceKey AssetKey351;
        
        private static System.Windows.ComponentResourceKey AssetKey352;
        
        private static System.Windows.ComponentResourceKey AssetKey353;
        
        private static System.Windows.ComponentResourceKey AssetKey354;
        
        private static System.Windows.ComponentResourceKey AssetKey355;
        
        private static System.Windows.ComponentResourceKey AssetKey356;
        
        private static System.Windows.ComponentResourceKey AssetKey357;
        
        private static System.Windows.ComponentResourceKey AssetKey358;
        
        private static System.Windows.ComponentResourceKey AssetKey359;
        
        private static System.Windows.ComponentResourceKey AssetKey360;
        
        private static System.Windows.ComponentResourceKey AssetKey361;
        
        private static System.Windows.ComponentResourceKey AssetKey362;
        
        private static System.Windows.ComponentResourceKey AssetKey363;
        
        private static System.Windows.ComponentResourceKey AssetKey364;
        
        private static System.Windows.ComponentResourceKey AssetKey365;
        
        private static System.Windows.ComponentResourceKey AssetKey366;
        
        private static System.Windows.ComponentResourceKey AssetKey367;
        
        private static System.Windows.ComponentResourceKey AssetKey368;
        
        private static System.Windows.ComponentResourceKey AssetKey369;
        
        private static System.Windows.ComponentResourceKey AssetKey370;
        
        private static System.Windows.ComponentResourceKey AssetKey371;
        
        private static System.Windows.ComponentResourceKey AssetKey372;
        
        private static System.Windows.ComponentResourceKey AssetKey373;
        
        private static System.Windows.ComponentResourceKey AssetKey374;
        
        private static System.Windows.ComponentResourceKey AssetKey375;
        
        private static System.Windows.ComponentResourceKey AssetKey376;
        
        private static System.Windows.ComponentResourceKey AssetKey377;
        
        private static System.Windows.ComponentResourceKey AssetKey378;
        
        private static System.Windows.ComponentResourceKey AssetKey379;
        
        private static System.Windows.ComponentResourceKey AssetKey380;
        
        private static System.Windows.ComponentResourceKey AssetKey381;
        
        private static System.Windows.ComponentResourceKey AssetKey382;
        
        private static System.Windows.ComponentResourceKey AssetKey383;
        
        private static System.Windows.ComponentResourceKey AssetKey384;
        
        private static System.Windows.ComponentResourceKey AssetKey385;
        
        private static System.Windows.ComponentResourceKey AssetKey386;
        
        private static System.Windows.ComponentResourceKey AssetKey387;
        
        private static System.Windows.ComponentResourceKey AssetKey388;
        
        private static System.Windows.ComponentResourceKey AssetKey389;
        
        private static System.Windows.ComponentResourceKey AssetKey390;
        
        private static System.Windows.ComponentResourceKey AssetKey391;
        
        private static System.Windows.ComponentResourceKey AssetKey392;
        
        private static System.Windows.ComponentResourceKey AssetKey393;
        
        private static System.Windows.ComponentResourceKey AssetKey394;
        
        private static System.Windows.ComponentResourceKey AssetKey395;
        
        private static System.Windows.ComponentResourceKey AssetKey396;
        
        private static System.Windows.ComponentResourceKey AssetKey397;
        
        private static System.Windows.ComponentResourceKey AssetKey398;
        
        private static System.Windows.ComponentResourceKey AssetKey399;
        
        private static System.Windows.ComponentResourceKey AssetKey400;
        
        private static System.Windows.ComponentResourceKey AssetKey401;
        
        private static System.Windows.ComponentResourceKey AssetKey402;
        
        private static System.Windows.ComponentResourceKey AssetKey403;
        
        private static System.Windows.ComponentResourceKey AssetKey404;
        
        private static System.Windows.ComponentResourceKey AssetKey405;
        
        private static System.Windows.ComponentResourceKey AssetKey406;
        
        private static System.Windows.ComponentResourceKey AssetKey407;
        
        private static System.Windows.ComponentResourceKey AssetKey408;
        
        private static System.Windows.ComponentResourceKey AssetKey409;
        
        private static System.Windows.ComponentResourceKey AssetKey410;
        
        private static System.Windows.ComponentResourceKey AssetKey411;
        
        private static System.Windows.ComponentResourceKey AssetKey412;
        
        private static System.Windows.ComponentResourceKey AssetKey413;
        
        private static System.Windows.ComponentResourceKey AssetKey414;
        
        private static System.Windows.ComponentResourceKey AssetKey415;
        
        private static System.Windows.ComponentResourceKey AssetKey416;
        
        private static System.Windows.ComponentResourceKey AssetKey417;
        
        private static System.Windows.ComponentResourceKey AssetKey418;
        
        private static System.Windows.ComponentResourceKey AssetKey419;
        
        private static System.Windows.ComponentResourceKey AssetKey420;
        
        private static System.Windows.ComponentResourceKey AssetKey421;
        
        private static System.Windows.ComponentResourceKey AssetKey422;
        
        private static System.Windows.ComponentResourceKey AssetKey423;
        
        private static System.Windows.ComponentResourceKey AssetKey424;
        
        private static System.Windows.ComponentResourceKey AssetKey425;
        
        private static System.Windows.ComponentResourceKey AssetKey426;
        
        private static System.Windows.ComponentResourceKey AssetKey427;
        
        private static System.Windows.ComponentResourceKey AssetKey428;
        
        private static System.Windows.ComponentResourceKey AssetKey429;
        
        private static System.Windows.ComponentResourceKey AssetKey430;
        
        private static System.Windows.ComponentResourceKey AssetKey431;
        
        private static System.Windows.ComponentResourceKey AssetKey432;
        
        private static System.Windows.ComponentResourceKey AssetKey433;
        
        private static System.Windows.ComponentResourceKey AssetKey434;
        
        private static System.Windows.ComponentResourceKey AssetKey435;
        
        private static System.Windows.ComponentResourceKey AssetKey436;
        
        private static System.Windows.ComponentResourceKey AssetKey437;
        
        private static System.Windows.ComponentResourceKey AssetKey438;
        
        private static System.Windows.ComponentResourceKey AssetKey439;
        
        private static System.Windows.ComponentResourceKey AssetKey440;
        
        private static System.Windows.ComponentResourceKey AssetKey441;
        
        private static System.Windows.ComponentResourceKey AssetKey442;
        
        private static System.Windows.ComponentResourceKey AssetKey443;
        
        private static System.Windows.ComponentResourceKey AssetKey444;
        
        private static System.Windows.ComponentResourceKey AssetKey445;
        
        private static System.Windows.ComponentResourceKey AssetKey446;
        
        private static System.Windows.ComponentResourceKey AssetKey447;
        
        private static System.Windows.ComponentResourceKey AssetKey448;
        
        private static System.Windows.ComponentResourceKey AssetKey449;
        
        private static System.Windows.ComponentResourceKey AssetKey450;
        
        private static System.Windows.ComponentResourceKey AssetKey451;
        
        private static System.Windows.ComponentResourceKey AssetKey452;
        
        private static System.Windows.ComponentResourceKey AssetKey453;
        
        private static System.Windows.ComponentResourceKey AssetKey454;
        
        private static System.Windows.ComponentResourceKey AssetKey455;
        
        private static System.Windows.ComponentResourceKey AssetKey456;
        
        private static System.Windows.ComponentResourceKey AssetKey457;
        
        private static System.Windows.ComponentResourceKey AssetKey458;
        
        private static System.Windows.ComponentResourceKey AssetKey459;
        
        private static System.Windows.ComponentResourceKey AssetKey460;
        
        private static System.Windows.ComponentResourceKey AssetKey461;
        
        private static System.Windows.ComponentResourceKey AssetKey462;
        
        private static System.Windows.ComponentResourceKey AssetKey463;
        
        private static System.Windows.ComponentResourceKey AssetKey464;
        
        private static System.Windows.ComponentResourceKey AssetKey465;
        
        private static System.Windows.ComponentResourceKey AssetKey466;
        
        private static System.Windows.ComponentResourceKey AssetKey467;
        
        private static System.Windows.ComponentResourceKey AssetKey468;
        
        private static System.Windows.ComponentResourceKey AssetKey469;
        
        private static System.Windows.ComponentResourceKey AssetKey470;
        
        private static System.Windows.ComponentResourceKey AssetKey471;
        
        private static System.Windows.ComponentResourceKey AssetKey472;
        
        private static System.Windows.ComponentResourceKey AssetKey473;
        
        private static System.Windows.ComponentResourceKey AssetKey474;
        
        private static System.Windows.ComponentResourceKey AssetKey475;
        
        private static System.Windows.ComponentResourceKey AssetKey476;
        
        private static System.Windows.ComponentResourceKey AssetKey477;
        
        private static System.Windows.ComponentResourceKey AssetKey478;
        
        private static System.Windows.ComponentResourceKey AssetKey479;
        
        private static System.Windows.ComponentResourceKey AssetKey480;
        
        private static System.Windows.ComponentResourceKey AssetKey481;
        
        private static System.Windows.ComponentResourceKey AssetKey482;
        
        private static System.Windows.ComponentResourceKey AssetKey483;
        
        private static System.Windows.ComponentResourceKey AssetKey484;
        
        private static System.Windows.ComponentResourceKey AssetKey485;
        
        private static System.Windows.ComponentResourceKey AssetKey486;
        
        private static System.Windows.ComponentResourceKey AssetKey487;
        
        private static System.Windows.ComponentResourceKey AssetKey488;
        
        private static System.Windows.ComponentResourceKey AssetKey489;
        
        private static System.Windows.ComponentResourceKey AssetKey490;
        
        private static System.Windows.ComponentResourceKey AssetKey491;
        
        private static System.Windows.ComponentResourceKey AssetKey492;
        
        private static System.Windows.ComponentResourceKey AssetKey493;
        
        private static System.Windows.ComponentResourceKey AssetKey494;
        
        private static System.Windows.ComponentResourceKey AssetKey495;
        
        private static System.Windows.ComponentResourceKey AssetKey496;
        
        private static System.Windows.ComponentResourceKey AssetKey497;
        
        private static System.Windows.ComponentResourceKey AssetKey498;
        
        private static System.Windows.ComponentResourceKey AssetKey499;
        
        private static System.Windows.ComponentResourceKey AssetKey500;
        
        private static System.Windows.ComponentResourceKey AssetKey501;
        
        private static System.Windows.ComponentResourceKey AssetKey502;
        
        private static System.Windows.ComponentResourceKey AssetKey503;
        
        private static System.Windows.ComponentResourceKey AssetKey504;
        
        private static System.Windows.ComponentResourceKey AssetKey505;
        
        private static System.Windows.ComponentResourceKey AssetKey506;
        
        private static System.Windows.ComponentResourceKey AssetKey507;
        
        private static System.Windows.ComponentResourceKey AssetKey508;
        
        private static System.Windows.ComponentResourceKey AssetKey509;
        
        private static System.Windows.ComponentResourceKey AssetKey510;
        
        private static System.Windows.ComponentResourceKey AssetKey511;
        
        private static System.Windows.ComponentResourceKey AssetKey512;
        
        private static System.Windows.ComponentResourceKey AssetKey513;
        
        private static System.Windows.ComponentResourceKey AssetKey514;
        
        private static System.Windows.ComponentResourceKey AssetKey515;
        
        private static System.Windows.ComponentResourceKey AssetKey516;
        
        private static System.Windows.ComponentResourceKey AssetKey517;
        
        private static System.Windows.ComponentResourceKey AssetKey518;
        
        private static System.Windows.ComponentResourceKey AssetKey519;
        
        private static System.Windows.ComponentResourceKey AssetKey520;
        
        private static System.Windows.ComponentResourceKey AssetKey521;
        
        private static System.Windows.ComponentResourceKey AssetKey522;
        
        private static System.Windows.ComponentResourceKey AssetKey523;
        
        private static System.Windows.ComponentResourceKey AssetKey524;
        
        private static System.Windows.ComponentResourceKey AssetKey525;
        
        private static System.Windows.ComponentResourceKey AssetKey526;
        
        private static System.Windows.ComponentResourceKey AssetKey527;
        
        private static System.Windows.ComponentResourceKey AssetKey528;
        
        private static System.Windows.ComponentResourceKey AssetKey529;
        
        private static System.Windows.ComponentResourceKey AssetKey530;
        
        private static System.Windows.ComponentResourceKey AssetKey531;
        
        private static System.Windows.ComponentResourceKey AssetKey532;
        
        private static System.Windows.ComponentResourceKey AssetKey533;
        
        private static System.Windows.ComponentResourceKey AssetKey534;
        
        private static System.Windows.ComponentResourceKey AssetKey535;
        
        private static System.Windows.ComponentResourceKey AssetKey536;
        
        private static System.Windows.ComponentResourceKey AssetKey537;
        
        private static System.Windows.ComponentResourceKey AssetKey538;
        
        private static System.Windows.ComponentResourceKey AssetKey539;
        
        private static System.Windows.ComponentResourceKey AssetKey540;
        
        private static System.Windows.ComponentResourceKey AssetKey541;
        
        private static System.Windows.ComponentResourceKey AssetKey542;
        
        private static System.Windows.ComponentResourceKey AssetKey543;
        
        private static System.Windows.ComponentResourceKey AssetKey544;
        
        private static System.Windows.ComponentResourceKey AssetKey545;
        
        private static System.Windows.ComponentResourceKey AssetKey546;
        
        private static System.Windows.ComponentResourceKey AssetKey547;
        
        private static System.Windows.ComponentResourceKey AssetKey548;
        
        private static System.Windows.ComponentResourceKey AssetKey549;
        
        private static System.Windows.ComponentResourceKey AssetKey550;
        
        private static System.Windows.ComponentResourceKey AssetKey551;
        
        private static System.Windows.ComponentResourceKey AssetKey552;
        
        private static System.Windows.ComponentResourceKey AssetKey553;
        
        private static System.Windows.ComponentResourceKey AssetKey554;
        
        private static System.Windows.ComponentResourceKey AssetKey555;
        
        private static System.Windows.ComponentResourceKey AssetKey556;
        
        private static System.Windows.ComponentResourceKey AssetKey557;
        
        private static System.Windows.ComponentResourceKey AssetKey558;
        
        private static System.Windows.ComponentResourceKey AssetKey559;
        
        private static System.Windows.ComponentResourceKey AssetKey560;
        
        private static System.Windows.ComponentResourceKey AssetKey561;
        
        private static System.Windows.ComponentResourceKey AssetKey562;
        
        private static System.Windows.ComponentResourceKey AssetKey563;
        
        private static System.Windows.ComponentResourceKey AssetKey564;
        
        private static System.Windows.ComponentResourceKey AssetKey565;
        
        private static System.Windows.ComponentResourceKey AssetKey566;
        
        private static System.Windows.ComponentResourceKey AssetKey567;
        
        private static System.Windows.ComponentResourceKey AssetKey568;
        
        private static System.Windows.ComponentResourceKey AssetKey569;
        
        private static System.Windows.ComponentResourceKey AssetKey570;
        
        private static System.Windows.ComponentResourceKey AssetKey571;
        
        private static System.Windows.ComponentResourceKey AssetKey572;
        
        private static System.Windows.ComponentResourceKey AssetKey573;
        
        private static System.Windows.ComponentResourceKey AssetKey574;
        
        private static System.Windows.ComponentResourceKey AssetKey575;
        
        private static System.Windows.ComponentResourceKey AssetKey576;
        
        private static System.Windows.ComponentResourceKey AssetKey577;
        
        private static System.Windows.ComponentResourceKey AssetKey578;
        
        private static System.Windows.ComponentResourceKey AssetKey579;
        
        private static System.Windows.ComponentResourceKey AssetKey580;
        
        private static System.Windows.ComponentResourceKey AssetKey581;
        
        private static System.Windows.ComponentResourceKey AssetKey582;
        
        private static System.Windows.ComponentResourceKey AssetKey583;
        
        private static System.Windows.ComponentResourceKey AssetKey584;
        
        private static System.Windows.ComponentResourceKey AssetKey585;
        
        private static System.Windows.ComponentResourceKey AssetKey586;
        
        private static System.Windows.ComponentResourceKey AssetKey587;
        
        private static System.Windows.ComponentResourceKey AssetKey588;
        
        private static System.Windows.ComponentResourceKey AssetKey589;
        
        private static System.Windows.ComponentResourceKey AssetKey590;
        
        private static System.Windows.ComponentResourceKey AssetKey591;
        
        private static System.Windows.ComponentResourceKey AssetKey592;
        
        private static System.Windows.ComponentResourceKey AssetKey593;
        
        private static System.Windows.ComponentResourceKey AssetKey594;
        
        private static System.Windows.ComponentResourceKey AssetKey595;
        
        private static System.Windows.ComponentResourceKey AssetKey596;
        
        private static System.Windows.ComponentResourceKey AssetKey597;
        
        private static System.Windows.ComponentResourceKey AssetKey598;
        
        private static System.Windows.ComponentResourceKey AssetKey599;
        
        private static System.Windows.ComponentResourceKey AssetKey600;
        
        private static System.Windows.ComponentResourceKey AssetKey601;
        
        private static System.Windows.ComponentResourceKey AssetKey602;
        
        private static System.Windows.ComponentResourceKey AssetKey603;
        
        private static System.Windows.ComponentResourceKey AssetKey604;
        
        private static System.Windows.ComponentResourceKey AssetKey605;
        
        private static System.Windows.ComponentResourceKey AssetKey606;
        
        private static System.Windows.ComponentResourceKey AssetKey607;
        
        private static System.Windows.ComponentResourceKey AssetKey608;
        
        private static System.Windows.ComponentResourceKey AssetKey609;
        
        private static System.Windows.ComponentResourceKey AssetKey610;
        
        private static System.Windows.ComponentResourceKey AssetKey611;
        
        private static System.Windows.ComponentResourceKey AssetKey612;
        
        private static System.Windows.ComponentResourceKey AssetKey613;
        
        private static System.Windows.ComponentResourceKey AssetKey614;
        
        private static System.Windows.ComponentResourceKey AssetKey615;
        
        private static System.Windows.ComponentResourceKey AssetKey616;
        
        private static System.Windows.ComponentResourceKey AssetKey617;
        
        private static System.Windows.ComponentResourceKey AssetKey618;
        
        private static System.Windows.ComponentResourceKey AssetKey619;
        
        private static System.Windows.ComponentResourceKey AssetKey620;
        
        private static System.Windows.ComponentResourceKey AssetKey621;
        
        private static System.Windows.ComponentResourceKey AssetKey622;
        
        private static System.Windows.ComponentResourceKey AssetKey623;
        
        private static System.Windows.ComponentResourceKey AssetKey624;
        
        private static System.Windows.ComponentResourceKey AssetKey625;
        
        private static System.Windows.ComponentResourceKey AssetKey626;
        
        private static System.Windows.ComponentResourceKey AssetKey627;
        
        private static System.Windows.ComponentResourceKey AssetKey628;
        
        private static System.Windows.ComponentResourceKey AssetKey629;
        
        private static System.Windows.ComponentResourceKey AssetKey630;
        
        private static System.Windows.ComponentResourceKey AssetKey631;
        
        private static System.Windows.ComponentResourceKey AssetKey632;
        
        private static System.Windows.ComponentResourceKey AssetKey633;
        
        private static System.Windows.ComponentResourceKey AssetKey634;
        
        private static System.Windows.ComponentResourceKey AssetKey635;
        
        private static System.Windows.ComponentResourceKey AssetKey636;
        
        private static System.Windows.ComponentResourceKey AssetKey637;
        
        private static System.Windows.ComponentResourceKey AssetKey638;
        
        private static System.Windows.ComponentResourceKey AssetKey639;
        
        private static System.Windows.ComponentResourceKey AssetKey640;
        
        private static System.Windows.ComponentResourceKey AssetKey641;
        
        private static System.Windows.ComponentResourceKey AssetKey642;
        
        private static System.Windows.ComponentResourceKey AssetKey643;
        
        private static System.Windows.ComponentResourceKey AssetKey644;
        
        private static System.Windows.ComponentResourceKey AssetKey645;
        
        private static System.Windows.ComponentResourceKey AssetKey646;
        
        private static System.Windows.ComponentResourceKey AssetKey647;
        
        private static System.Windows.ComponentResourceKey AssetKey648;
        
        private static System.Windows.ComponentResourceKey AssetKey649;
        
        private static System.Windows.ComponentResourceKey AssetKey650;
        
        private static System.Windows.ComponentResourceKey AssetKey651;
        
        private static System.Windows.ComponentResourceKey AssetKey652;
        
        private static System.Windows.ComponentResourceKey AssetKey653;
        
        private static System.Windows.ComponentResourceKey AssetKey654;
        
        private static System.Windows.ComponentResourceKey AssetKey655;
        
        private static System.Windows.ComponentResourceKey AssetKey656;
        
        private static System.Windows.ComponentResourceKey AssetKey657;
        
        private static System.Windows.ComponentResourceKey AssetKey658;
        
        private static System.Windows.ComponentResourceKey AssetKey659;
        
        private static System.Windows.ComponentResourceKey AssetKey660;
        
        private static System.Windows.ComponentResourceKey AssetKey661;
        
        private static System.Windows.ComponentResourceKey AssetKey662;
        
        private static System.Windows.ComponentResourceKey AssetKey663;
        
        private static System.Windows.ComponentResourceKey AssetKey664;
        
        private static System.Windows.ComponentResourceKey AssetKey665;
        
        private static System.Windows.ComponentResourceKey AssetKey666;
        
        private static System.Windows.ComponentResourceKey AssetKey667;
        
        private static System.Windows.ComponentResourceKey AssetKey668;
        
        private static System.Windows.ComponentResourceKey AssetKey669;
        
        private static System.Windows.ComponentResourceKey AssetKey670;
        
        private static System.Windows.ComponentResourceKey AssetKey671;
        
        private static System.Windows.ComponentResourceKey AssetKey672;
        
        private static System.Windows.ComponentResourceKey AssetKey673;
        
        private static System.Windows.ComponentResourceKey AssetKey674;
        
        private static System.Windows.ComponentResourceKey AssetKey675;
        
        private static System.Windows.ComponentResourceKey AssetKey676;
        
        private static System.Windows.ComponentResourceKey AssetKey677;
        
        private static System.Windows.ComponentResourceKey AssetKey678;
        
        private static System.Windows.ComponentResourceKey AssetKey679;
        
        private static System.Windows.ComponentResourceKey AssetKey680;
        
        private static System.Windows.ComponentResourceKey AssetKey681;
        
        private static System.Windows.ComponentResourceKey AssetKey682;
        
        private static System.Windows.ComponentResourceKey AssetKey683;
        
        private static System.Windows.ComponentResourceKey AssetKey684;
        
        private static System.Windows.ComponentResourceKey AssetKey685;
        
        private static System.Windows.ComponentResourceKey AssetKey686;
        
        private static System.Windows.ComponentResourceKey AssetKey687;
        
        private static System.Windows.ComponentResourceKey AssetKey688;
        
        private static System.Windows.ComponentResourceKey AssetKey689;
        
        private static System.Windows.ComponentResourceKey AssetKey690;
        
        private static System.Windows.ComponentResourceKey AssetKey691;
        
        private static System.Windows.ComponentResourceKey AssetKey692;
        
        private static System.Windows.ComponentResourceKey AssetKey693;
        
        private static System.Windows.ComponentResourceKey AssetKey694;
        
        private static System.Windows.ComponentResourceKey AssetKey695;
        
        private static System.Windows.ComponentResourceKey AssetKey696;
        
        private static System.Windows.ComponentResourceKey AssetKey697;
        
        private static System.Windows.ComponentResourceKey AssetKey698;
        
        private static System.Windows.ComponentResourceKey AssetKey699;
        
        private static System.Windows.ComponentResourceKey AssetKey700;
        
        private static System.Windows.ComponentResourceKey AssetKey701;
        
        private static System.Windows.ComponentResourceKey AssetKey702;
        
        private static System.Windows.ComponentResourceKey AssetKey703;
        
        private static System.Windows.ComponentResourceKey AssetKey704;
        
        private static System.Windows.ComponentResourceKey AssetKey705;
        
        private static System.Windows.ComponentResourceKey AssetKey706;
        
        private static System.Windows.ComponentResourceKey AssetKey707;
        
        private static System.Windows.ComponentResourceKey AssetKey708;
        
        private static System.Windows.ComponentResourceKey AssetKey709;
        
        private static System.Windows.ComponentResourceKey AssetKey710;
        
        private static System.Windows.ComponentResourceKey AssetKey711;
        
        private static System.Windows.ComponentResourceKey AssetKey712;
        
        private static System.Windows.ComponentResourceKey AssetKey713;
        
        private static System.Windows.ComponentResourceKey AssetKey714;
        
        private static System.Windows.ComponentResourceKey AssetKey715;
        
        private static System.Windows.ComponentResourceKey AssetKey716;
        
        private static System.Windows.ComponentResourceKey AssetKey717;
        
        private static System.Windows.ComponentResourceKey AssetKey718;
        
        private static System.Windows.ComponentResourceKey AssetKey719;
        
        private static System.Windows.ComponentResourceKey AssetKey720;
        
        private static System.Windows.ComponentResourceKey AssetKey721;
        
        private static System.Windows.ComponentResourceKey AssetKey722;
        
        private static System.Windows.ComponentResourceKey AssetKey723;
        
        private static System.Windows.ComponentResourceKey AssetKey724;
        
        private static System.Windows.ComponentResourceKey AssetKey725;
        
        private static System.Windows.ComponentResourceKey AssetKey726;
        
        private static System.Windows.ComponentResourceKey AssetKey727;
        
        private static System.Windows.ComponentResourceKey AssetKey728;
        
        private static System.Windows.ComponentResourceKey AssetKey729;
        
        private static System.Windows.ComponentResourceKey AssetKey730;
        
        private static System.Windows.ComponentResourceKey AssetKey731;
        
        private static System.Windows.ComponentResourceKey AssetKey732;
        
        private static System.Windows.ComponentResourceKey AssetKey733;
        
        private static System.Windows.ComponentResourceKey AssetKey734;
        
        private static System.Windows.ComponentResourceKey AssetKey735;
        
        private static System.Windows.ComponentResourceKey AssetKey736;
        
        private static System.Windows.ComponentResourceKey AssetKey737;
        
        private static System.Windows.ComponentResourceKey AssetKey738;
        
        private static System.Windows.ComponentResourceKey AssetKey739;
        
        private static System.Windows.ComponentResourceKey AssetKey740;
        
        private static System.Windows.ComponentResourceKey AssetKey741;
        
        private static System.Windows.ComponentResourceKey AssetKey742;
        
        private static System.Windows.ComponentResourceKey AssetKey743;
        
        private static System.Windows.ComponentResourceKey AssetKey744;
        
        private static System.Windows.ComponentResourceKey AssetKey745;
        
        private static System.Windows.ComponentResourceKey AssetKey746;
        
        private static System.Windows.ComponentResourceKey AssetKey747;
        
        private static System.Windows.ComponentResourceKey AssetKey748;
        
        private static System.Windows.ComponentResourceKey AssetKey749;
        
        private static System.Windows.ComponentResourceKey AssetKey750;
        
        private static System.Windows.ComponentResourceKey AssetKey751;
        
        private static System.Windows.ComponentResourceKey AssetKey752;
        
        private static System.Windows.ComponentResourceKey AssetKey753;
        
        private static System.Windows.ComponentResourceKey AssetKey754;
        
        private static System.Windows.ComponentResourceKey AssetKey755;
        
        private static System.Windows.ComponentResourceKey AssetKey756;
        
        private static System.Windows.ComponentResourceKey AssetKey757;
        
        private static System.Windows.ComponentResourceKey AssetKey758;
        
        private static System.Windows.ComponentResourceKey AssetKey759;
        
        private static System.Windows.ComponentResourceKey AssetKey760;
        
        private static System.Windows.ComponentResourceKey AssetKey761;
        
        private static System.Windows.ComponentResourceKey AssetKey762;
        
        private static System.Windows.ComponentResourceKey AssetKey763;
        
        private static System.Windows.ComponentResourceKey AssetKey764;
        
        private static System.Windows.ComponentResourceKey AssetKey765;
        
        private static System.Windows.ComponentResourceKey AssetKey766;
        
        private static System.Windows.ComponentResourceKey AssetKey767;
        
        private static System.Windows.ComponentResourceKey AssetKey768;
        
        private static System.Windows.ComponentResourceKey AssetKey769;
        
        private static System.Windows.ComponentResourceKey AssetKey770;
        
        private static System.Windows.ComponentResourceKey AssetKey771;
        
        private static System.Windows.ComponentResourceKey AssetKey772;
        
        private static System.Windows.ComponentResourceKey AssetKey773;
        
        private static System.Windows.ComponentResourceKey AssetKey774;
        
        private static System.Windows.ComponentResourceKey AssetKey775;
        
        private static System.Windows.ComponentResourceKey AssetKey776;
        
        private static System.Windows.ComponentResourceKey AssetKey777;
        
        private static System.Windows.ComponentResourceKey AssetKey778;
        
        private static System.Windows.ComponentResourceKey AssetKey779;
        
        private static System.Windows.ComponentResourceKey AssetKey780;
        
        private static System.Windows.ComponentResourceKey AssetKey781;
        
        private static System.Windows.ComponentResourceKey AssetKey782;
        
        private static System.Windows.ComponentResourceKey AssetKey783;
        
        private static System.Windows.ComponentResourceKey AssetKey784;
        
        private static System.Windows.ComponentResourceKey AssetKey785;
        
        private static System.Windows.ComponentResourceKey AssetKey786;
        
        private static System.Windows.ComponentResourceKey AssetKey787;
        
        private static System.Windows.ComponentResourceKey AssetKey788;
        
        private static System.Windows.ComponentResourceKey AssetKey789;
        
        private static System.Windows.ComponentResourceKey AssetKey790;
        
        private static System.Windows.ComponentResourceKey AssetKey791;
        
        private static System.Windows.ComponentResourceKey AssetKey792;
        
        private static System.Windows.ComponentResourceKey AssetKey793;
        
        private static System.Windows.ComponentResourceKey AssetKey794;
        
        private static System.Windows.ComponentResourceKey AssetKey795;
        
        private static System.Windows.ComponentResourceKey AssetKey796;
        
        private static System.Windows.ComponentResourceKey AssetKey797;
        
        private static System.Windows.ComponentResourceKey AssetKey798;
        
        private static System.Windows.ComponentResourceKey AssetKey799;
        
        private static System.Windows.ComponentResourceKey AssetKey800;
        
        private static System.Windows.ComponentResourceKey AssetKey801;
        
        private static System.Windows.ComponentResourceKey AssetKey802;
        
        private static System.Windows.ComponentResourceKey AssetKey803;
        
        private static System.Windows.ComponentResourceKey AssetKey804;
        
        private static System.Windows.ComponentResourceKey AssetKey805;
        
        private static System.Windows.ComponentResourceKey AssetKey806;
        
        private static System.Windows.ComponentResourceKey AssetKey807;
        
        private static System.Windows.ComponentResourceKey AssetKey808;
        
        private static System.Windows.ComponentResourceKey AssetKey809;
        
        private static System.Windows.ComponentResourceKey AssetKey810;
        
        private static System.Windows.ComponentResourceKey AssetKey811;
        
        private static System.Windows.ComponentResourceKey AssetKey812;
        
        private static System.Windows.ComponentResourceKey AssetKey813;
        
        private static System.Windows.ComponentResourceKey AssetKey814;
        
        private static System.Windows.ComponentResourceKey AssetKey815;
        
        private static System.Windows.ComponentResourceKey AssetKey816;
        
        private static System.Windows.ComponentResourceKey AssetKey817;
        
        private static System.Windows.ComponentResourceKey AssetKey818;
        
        private static System.Windows.ComponentResourceKey AssetKey819;
        
        private static System.Windows.ComponentResourceKey AssetKey820;
        
        private static System.Windows.ComponentResourceKey AssetKey821;
        
        private static System.Windows.ComponentResourceKey AssetKey822;
        
        private static System.Windows.ComponentResourceKey AssetKey823;
        
        private static System.Windows.ComponentResourceKey AssetKey824;
        
        private static System.Windows.ComponentResourceKey AssetKey825;
        
        private static System.Windows.ComponentResourceKey AssetKey826;
        
        private static System.Windows.ComponentResourceKey AssetKey827;
        
        private static System.Windows.ComponentResourceKey AssetKey828;
        
        private static System.Windows.ComponentResourceKey AssetKey829;
        
        private static System.Windows.ComponentResourceKey AssetKey830;
        
        private static System.Windows.ComponentResourceKey AssetKey831;
        
        private static System.Windows.ComponentResourceKey AssetKey832;
        
        private static System.Windows.ComponentResourceKey AssetKey833;
        
        private static System.Windows.ComponentResourceKey AssetKey834;
        
        private static System.Windows.ComponentResourceKey AssetKey835;
        
        private static System.Windows.ComponentResourceKey AssetKey836;
        
        private static System.Windows.ComponentResourceKey AssetKey837;
        
        private static System.Windows.ComponentResourceKey AssetKey838;
        
        private static System.Windows.ComponentResourceKey AssetKey839;
        
        private static System.Windows.ComponentResourceKey AssetKey840;
        
        private static System.Windows.ComponentResourceKey AssetKey841;
        
        private static System.Windows.ComponentResourceKey AssetKey842;
        
        private static System.Windows.ComponentResourceKey AssetKey843;
        
        private static System.Windows.ComponentResourceKey AssetKey844;
        
        private static System.Windows.ComponentResourceKey AssetKey845;
        
        private static System.Windows.ComponentResourceKey AssetKey846;
        
        private static System.Windows.ComponentResourceKey AssetKey847;
        
        private static System.Windows.ComponentResourceKey AssetKey848;
        
        private static System.Windows.ComponentResourceKey AssetKey849;
        
        private static System.Windows.ComponentResourceKey AssetKey850;
        
        private static System.Windows.ComponentResourceKey AssetKey851;
        
        private static System.Windows.ComponentResourceKey AssetKey852;
        
        private static System.Windows.ComponentResourceKey AssetKey853;
        
        private static System.Windows.ComponentResourceKey AssetKey854;
        
        private static System.Windows.ComponentResourceKey AssetKey855;
        
        private static System.Windows.ComponentResourceKey AssetKey856;
        
        private static System.Windows.ComponentResourceKey AssetKey857;
        
        private static System.Windows.ComponentResourceKey AssetKey858;
        
        private static System.Windows.ComponentResourceKey AssetKey859;
        
        private static System.Windows.ComponentResourceKey AssetKey860;
        
        private static System.Windows.ComponentResourceKey AssetKey861;
        
        private static System.Windows.ComponentResourceKey AssetKey862;
        
        private static System.Windows.ComponentResourceKey AssetKey863;
        
        private static System.Windows.ComponentResourceKey AssetKey864;
        
        private static System.Windows.ComponentResourceKey AssetKey865;
        
        private static System.Windows.ComponentResourceKey AssetKey866;
        
        private static System.Windows.ComponentResourceKey AssetKey867;
        
        private static System.Windows.ComponentResourceKey AssetKey868;
        
        private static System.Windows.ComponentResourceKey AssetKey869;
        
        private static System.Windows.ComponentResourceKey AssetKey870;
        
        private static System.Windows.ComponentResourceKey AssetKey871;
        
        private static System.Windows.ComponentResourceKey AssetKey872;
        
        private static System.Windows.ComponentResourceKey AssetKey873;
        
        private static System.Windows.ComponentResourceKey AssetKey874;
        
        private static System.Windows.ComponentResourceKey AssetKey875;
        
        private static System.Windows.ComponentResourceKey AssetKey876;
        
        private static System.Windows.ComponentResourceKey AssetKey877;
        
        private static System.Windows.ComponentResourceKey AssetKey878;
        
        private static System.Windows.ComponentResourceKey AssetKey879;
        
        private static System.Windows.ComponentResourceKey AssetKey880;
        
        private static System.Windows.ComponentResourceKey AssetKey881;
        
        private static System.Windows.ComponentResourceKey AssetKey882;
        
        private static System.Windows.ComponentResourceKey AssetKey883;
        
        private static System.Windows.ComponentResourceKey AssetKey884;
        
        private static System.Windows.ComponentResourceKey AssetKey885;
    }
}
