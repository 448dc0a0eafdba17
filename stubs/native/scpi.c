/* Stands in for SCPI_DLLEmu.dll (SCPI_DLL_*) and SCPI_DLL_142Emu.dll (SCPI142_DLL_*, mapped by <dllentry>): the native SCPI parsers. */
#define _GNU_SOURCE
#include <locale.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <stdint.h>
#include <stddef.h>

/* SCPI_TransitStruct (src/SCPI_TransitStruct.cs) and SCPI_TransitStruct142, same sequential layout. */
typedef struct {
    int32_t iCommand, iDirection, iError, iOutCounter, iIndex, iIndex2, iIndex3, iVal1, iVal2, iVal3;
    uint32_t uiVal1;
    double dVal[5];
    uint8_t *cBlock;
    int32_t icBlockLen;
} ts_t;

typedef struct {
    int32_t iCommand, iDirection, iError, iOutCounter, iIndex, iIndex2, iIndex3, iVal1, iVal2, iVal3;
    uint32_t uiVal1;
    double dVal[2];
    uint8_t *cBlock;
    int32_t icBlockLen;
} ts142_t;

typedef void (*cb_ts)(void *ts);
typedef void (*cb_gc)(void);
typedef void (*cb_srq)(uint8_t stb);

/*
 * Command table. Header in SCPI notation: upper case = short form, [] = optional node,
 * '#' = numeric suffix (suffix n gives iIndex n-1). set/qry: NULL = not allowed; parameter letters:
 * x/X = iIndex (X optional), y = iIndex2, i = next iVal, b = boolean (ON|OFF|1|0) to next iVal,
 * u = pressure unit (name or number) to next iVal, p = code to iVal1 and uiVal1, d = next dVal,
 * s = string to cBlock. In qry the letters after '>' give the reply: i, u (unit name), d, s (string in
 * quotes), a (text as the program wrote it: *IDN).
 * Negative numbers are answered here from the status registers.
 */
typedef struct { int cmd; const char *hdr, *set, *qry; } cmd_t;

enum { N_ERR = -1, N_CLS = -2, N_OCOND = -3, N_OEVEN = -4, N_OENAB = -5, N_STB = -6, N_SRE = -7, N_QUES = -8, N_QENAB = -9, N_PRES = -10 };

#define COMMON \
    { N_ERR, "SYSTem:ERRor[:NEXT]", NULL, ">" }, \
    { N_CLS, "*CLS", "", NULL }, \
    { N_STB, "*STB", NULL, ">" }, \
    { N_SRE, "*SRE", "i", ">" }, \
    { N_OCOND, "STATus:OPERation:CONDition", NULL, ">" }, \
    { N_OENAB, "STATus:OPERation:ENABle", "i", ">" }, \
    { N_OEVEN, "STATus:OPERation[:EVENt]", NULL, ">" }, \
    { N_QUES, "STATus:QUEStionable:CONDition", NULL, ">" }, \
    { N_QENAB, "STATus:QUEStionable:ENABle", "i", ">" }, \
    { N_QUES, "STATus:QUEStionable[:EVENt]", NULL, ">" }, \
    { N_PRES, "STATus:PRESet", "", NULL }

/* Command numbers = eSCPICommand positions = the cases of DPI.CommandParser.SCPI.EmulateSCPI.handleSCPIMessage. */
static const cmd_t tab_scpi[] = {
    { 0, "MEASure[:SENSe]:AIRField:QNH", NULL, ">d" },
    { 1, "MEASure[:SENSe]:AIRField:QFF", NULL, ">d" },
    { 2, "MEASure[:SENSe]:AIRField:QFE", NULL, ">d" },
    { 5, "MEASure[:SENSe]:MACH:SLEW", NULL, ">d" },
    { 4, "MEASure[:SENSe]:MACH:RANGe", NULL, ">s" },
    { 3, "MEASure[:SENSe]:MACH", NULL, ">d" },
    { 8, "MEASure[:SENSe]:SPEed:SLEW", NULL, ">d" },
    { 7, "MEASure[:SENSe]:SPEed:RANGe", NULL, ">s" },
    { 6, "MEASure[:SENSe]:SPEed", NULL, ">d" },
    { 11, "MEASure[:SENSe]:ALTitude:SLEW", NULL, ">d" },
    { 10, "MEASure[:SENSe]:ALTitude:RANGe", NULL, ">s" },
    { 9, "MEASure[:SENSe]:ALTitude", NULL, ">d" },
    { 12, "MEASure[:SENSe]:RAW", NULL, ">ddd" },
    { 14, "MEASure[:SENSe]:PRESsure[:CHannel#]:SLEW", NULL, ">d" },
    { 15, "MEASure[:SENSe]:PRESsure:BARometer", NULL, ">d" },
    { 17, "MEASure[:SENSe]:PRESsure[:CHannel#]:RANGe:VID", NULL, ">s" },
    { 18, "MEASure[:SENSe]:PRESsure[:CHannel#][:RANGe]:ALL", NULL, ">s" },
    { 19, "MEASure[:SENSe]:PRESsure[:CHannel#][:RANGe]:SN", "xi", "X>s" },
    { 16, "MEASure[:SENSe]:PRESsure[:CHannel#]:RANGe", "s", ">s" },
    { 20, "MEASure[:SENSe]:PRESsure[:CHannel#]:RESolution", "i", ">i" },
    { 22, "MEASure[:SENSe]:PRESsure:CORRection:HEAD:LIQuid", "d", ">d" },
    { 23, "MEASure[:SENSe]:PRESsure:CORRection:HEAD[:VALue]:STATe", "b", ">i" },
    { 21, "MEASure[:SENSe]:PRESsure:CORRection:HEAD[:VALue]", "id", ">id" },
    { 25, "MEASure[:SENSe]:PRESsure[:CHannel#]:CORRection:OFFSet:STATe", "b", ">i" },
    { 24, "MEASure[:SENSe]:PRESsure[:CHannel#]:CORRection:OFFSet[:VALue]", "d", ">d" },
    { 26, "MEASure[:SENSe]:PRESsure[:CHannel#]:FILTer:LPASs:FREQuency", "d", ">d" },
    { 27, "MEASure[:SENSe]:PRESsure[:CHannel#]:FILTer:LPASs:BAND", "d", ">d" },
    { 28, "MEASure[:SENSe]:PRESsure[:CHannel#]:FILTer:LPASs[:STATe]", "b", ">i" },
    { 30, "MEASure[:SENSe]:PRESsure[:CHannel#]:MINimum:CLEar", "", NULL },
    { 29, "MEASure[:SENSe]:PRESsure[:CHannel#]:MINimum", NULL, ">d" },
    { 32, "MEASure[:SENSe]:PRESsure[:CHannel#]:MAXimum:CLEar", "", NULL },
    { 31, "MEASure[:SENSe]:PRESsure[:CHannel#]:MAXimum", NULL, ">d" },
    { 34, "MEASure[:SENSe]:PRESsure[:CHannel#]:AVERage:CLEar", "", NULL },
    { 35, "MEASure[:SENSe]:PRESsure[:CHannel#]:AVERage:TIME", "i", ">i" },
    { 33, "MEASure[:SENSe]:PRESsure[:CHannel#]:AVERage", NULL, ">d" },
    { 37, "MEASure[:SENSe]:PRESsure[:CHannel#]:PERCent:SPAN", "d", ">d" },
    { 38, "MEASure[:SENSe]:PRESsure[:CHannel#]:PERCent[:STATe]", "b", ">i" },
    { 13, "MEASure[:SENSe]:PRESsure[:CHannel#][:VALue]", NULL, ">d" },
    { 39, "MEASure:DISPlay:MODE", "i", ">i" },
    { 40, "MEASure:DISPlay:WINDow#", NULL, ">s" },
    { 41, "OUTPut:SIGNal:MODE", "xyi", "xy>i" },
    { 42, "OUTPut:SIGNal:STATe", NULL, "x>i" },
    { 43, "[:INSTrument]:UPGRade:UI", "i", ">i" },
    { 44, "[:INSTrument]:OPTion:ENABle", "xd", "x>d" },
    { 45, "[:INSTrument]:MAC[:ADDRess]", "s", ">s" },
    { 46, "[:INSTrument]:SENSor:CATalog", NULL, "X>s" },
    { 47, "[:INSTrument]:SENSor:ZERO", "x", "X>i" },
    { 48, "[:INSTrument]:SENSor:READ", NULL, "X>s" },
    { 49, "[:INSTrument]:SENSor:SN", NULL, "X>i" },
    { 50, "[:INSTrument]:SENSor:PRESsure", NULL, "X>i" },
    { 51, "[:INSTrument]:SENSor:CALibration", NULL, "xy>iii" },
    { 52, "[:INSTrument]:SENSor:GRADe", "s", "X>s" },
    { 53, "[:INSTrument]:SENSor:NEGCal", NULL, "X>i" },
    { 54, "[:INSTrument]:SENSor:FVALue", NULL, "X>d" },
    { 55, "[:INSTrument]:SENSor[:SLOT#]:LIMits", NULL, ">sdd" },
    { 56, "[:INSTrument]:VERSion", NULL, "X>s" },
    { 57, "[:INSTrument]:SN", "i", "X>i" },
    { 58, "INITiate", "", NULL },
    { 59, "DIAGnostic:CATalog", NULL, ">s" },
    { 60, "[:INSTrument]:CATalog:NEW", NULL, ">s" },
    { 62, "[:INSTrument]:TASK:AERO[:RANGe]", "i", ">i" },
    { 61, "[:INSTrument]:TASK", "i", ">i" },
    { 63, "[:INSTrument]:ALIas", "s", ">s" },
    { 64, "CALibration[:SENSe][:PRESsure][:CHannel#]:SAMPle", NULL, ">i" },
    { 65, "CALibration[:SENSe][:PRESsure][:CHannel#]:POINts", NULL, ">i" },
    { 66, "CALibration[:SENSe][:PRESsure][:CHannel#]:POINt:ACCept", "i", NULL },
    { 67, "CALibration[:SENSe][:PRESsure][:CHannel#]:POINt:ABORt", "", NULL },
    { 68, "CALibration[:SENSe][:PRESsure][:CHannel#]:POINt", "xd", "x>d" },
    { 70, "CALibration[:SENSe][:PRESsure][:CHannel#]:ZERO:AUTO", "b", ">i" },
    { 69, "CALibration[:SENSe][:PRESsure][:CHannel#]:ZERO:AUTO", "", NULL },
    { 71, "[:INSTrument][:SENSe]:UNIT:SPEed[:RANGe]", "i", ">i" },
    { 72, "[:INSTrument][:SENSe]:UNIT:ALTitude[:RANGe]", "i", ">i" },
    { 74, "[:INSTrument][:SENSe]:UNIT[:PRESsure]:DEFine[:RANGe]", "ysd", "y>sd" },
    { 75, "[:INSTrument][:SENSe]:UNIT:CONVersion", NULL, "X>d" },
    { 73, "[:INSTrument][:SENSe]:UNIT[:PRESsure][:RANGe]", "uX", "X>u" },
    { 77, "DIAGnostic:SENSor:CM", NULL, "X>d" },
    { 78, "DIAGnostic:SENSor:BRIDge", NULL, "X>d" },
    { 79, "DIAGnostic:SENSor:FREQuency", NULL, "X>d" },
    { 80, "DIAGnostic:SENSor:REPCount", NULL, "X>i" },
    { 81, "DIAGnostic:SENSor:DIODe", NULL, "X>d" },
    { 76, "DIAGnostic:SENSor", NULL, "X>ddddd" },
    { 83, "DIAGnostic:AERO:HEAD", NULL, ">d" },
    { 82, "DIAGnostic:AERO", NULL, "X>ddddd" },
    { 84, "SYSTem:SAVE", "ii", NULL },
    { 85, "SYSTem:DATE", "iii", ">iii" },
    { 86, "SYSTem:TIME", "iii", ">iii" },
    { 88, "SYSTem:COMMunicate:SERial:CONTrol:XONXoff", "b", ">i" },
    { 89, "SYSTem:COMMunicate:SERial:CONTrol:RTS", "b", ">i" },
    { 87, "SYSTem:COMMunicate:SERial:CONTrol", "i", ">i" },
    { 90, "SYSTem:COMMunicate:SERial:BAUD", "i", ">i" },
    { 91, "SYSTem:COMMunicate:SERial:TYPE[:PARity]", "i", ">i" },
    { 92, "SYSTem:COMMunicate:GPIB[:SELF]:ADDRess", "i", ">i" },
    { 93, "SYSTem:COMMunicate:USB", "i", ">i" },
    { 94, "SYSTem:AREA", "i", ">i" },
    { 95, "SYSTem:PASSword:CDISable", "p", NULL },
    { 97, "SYSTem:PASSword:CENable:STATe", NULL, ">i" },
    { 96, "SYSTem:PASSword:CENable", "p", NULL },
    { 110, "SYSTem:COMMunicate:GTL", "", NULL },
    { 111, "SYSTem:COMMunicate:LLO", "", NULL },
    { 112, "SYSTem:COMMunicate:REMote", "", NULL },
    { 113, "SYSTem:COMMunicate:LOCal", "", NULL },
    { 117, "*IDN", NULL, ">a" },
    COMMON,
    { 0, NULL, NULL, NULL }
};

/* Command numbers = eSCPICommand_142 positions = SCPI_DPISIM_CMD / SCPI_CMD (EmulateSCPI_142.handleSCPIMessage). */
static const cmd_t tab_142[] = {
    { 0, "LOCal", "", NULL },
    { 1, "REMote", "", NULL },
    { 69, "GTL", "", NULL },
    { 68, "*IDN", NULL, ">a" },
    { 2, "DISPlay:WINDow", NULL, ">s" },
    { 4, "SOURce:CURRent:USER", "dd", ">dd" },
    { 5, "SOURce:VOLTage:USER", "dd", ">dd" },
    { 6, "SOURce:MODE", "i", ">i" },
    { 3, "SOURce[:VALue]", "d", ">d" },
    { 8, "INSTrument:MODE", "i", ">i" },
    { 10, "INSTrument:PASSword:CDISable", "p", NULL },
    { 11, "INSTrument:PASSword:CENable:STATe", NULL, ">i" },
    { 9, "INSTrument:PASSword", "p", NULL },
    { 12, "INSTrument:SN", "i", ">i" },
    { 13, "INSTrument:CATalog", NULL, ">s" },
    { 16, "CALibration[:PRESsure]:ZERO", "", NULL },
    { 17, "CALibration[:PRESsure]:ABORt", "", NULL },
    { 18, "CALibration[:PRESsure]:ACCept", "", NULL },
    { 20, "CALibration[:PRESsure]:SAMPle:STARt", "", ">d" },
    { 19, "CALibration[:PRESsure]:SAMPle", NULL, ">i" },
    { 21, "CALibration[:PRESsure]:VALue", "xd", "x>d" },
    { 22, "CALibration[:PRESsure]:POINts", NULL, ">i" },
    { 23, "[:SENSe]:MACH", NULL, ">d" },
    { 24, "[:SENSe]:SPEed", NULL, ">d" },
    { 25, "[:SENSe]:ALTitude", NULL, ">d" },
    { 26, "[:SENSe]:STATus", NULL, ">i" },
    { 27, "[:SENSe]:VERSion", NULL, ">s" },
    { 28, "[:SENSe]:SN", NULL, ">s" },
    { 29, "[:SENSe]:BRANge", NULL, "X>s" },
    { 31, "[:SENSe]:PASSword:CDISable", "", NULL },
    { 32, "[:SENSe]:PASSword:CENable:STATe", NULL, ">i" },
    { 30, "[:SENSe]:PASSword", "", NULL },
    { 33, "[:SENSe]:RANGe", "s", ">s" },
    { 36, "[:SENSe]:PRESsure:PERCent:SPAN", "d", ">d" },
    { 37, "[:SENSe]:PRESsure:PERCent:STATe", "b", ">i" },
    { 35, "[:SENSe]:PRESsure:PERCent", "b", ">i" },
    { 39, "[:SENSe]:PRESsure:PEAK:RESet", "", NULL },
    { 40, "[:SENSe]:PRESsure:PEAK:VALue", NULL, "X>d" },
    { 38, "[:SENSe]:PRESsure:PEAK", "i", ">i" },
    { 42, "[:SENSe]:PRESsure:TARE:READ", "", NULL },
    { 43, "[:SENSe]:PRESsure:TARE:VALue", "d", ">d" },
    { 41, "[:SENSe]:PRESsure:TARE", "b", ">i" },
    { 45, "[:SENSe]:PRESsure:FILTer:BAND", "d", ">d" },
    { 46, "[:SENSe]:PRESsure:FILTer:VALue", "d", ">d" },
    { 44, "[:SENSe]:PRESsure:FILTer", "b", ">i" },
    { 34, "[:SENSe]:PRESsure", NULL, ">d" },
    { 49, "SYSTem:OPTion:ANALog:ENABle", NULL, ">i" },
    { 54, "SYSTem:PASSword:CENable:STATe", "p", ">i" },
    { 52, "SYSTem:PASSword:CENable", "p", NULL },
    { 53, "SYSTem:PASSword:CDISable", "p", NULL },
    { 56, "SYSTem:VERSion", NULL, "X>" },
    { 64, "UNIT:SPEed", "i", ">i" },
    { 65, "UNIT:ALTitude", "i", ">i" },
    { 67, "UNIT[:PRESsure]:DEFine", "xsd", "x>sd" },
    { 66, "UNIT[:PRESsure]", "u", ">u" },
    COMMON,
    { 0, NULL, NULL, NULL }
};

/* Pressure unit numbers of the program (DPressureUnits order). */
static const char *units[] = {
    "MBAR", "BAR", "PA", "HPA", "KPA", "MPA", "PSI", "LBFT2", "INHG", "INHG60", "MMHG", "CMHG",
    "MHG", "TORR", "MTORR", "INH2O4", "INH2O20", "INH2O60", "FTH2O4", "FTH2O20", "FTH2O60", "MMH2O",
    "CMH2O", "MH2O", "KGCM2", "KGM2", "GCM2", "ATM", "USER1", "USER2", "USER3", "USER4"
};
#define NUNITS ((int)(sizeof(units) / sizeof(units[0])))

#define NPORTS 5
#define INLEN 1024
#define OUTLEN 1024
#define NERR 10
#define EOM 0x20A       /* end-of-message marker put in by the managed parser */

typedef struct {
    int in[INLEN]; int nin;
    char out[OUTLEN]; int nout, rd;
    int err[NERR]; int nerr;
    unsigned ocond, oeven, oenab, qenab, sre;
    cb_srq srq;
} parser_t;

typedef struct { parser_t p[NPORTS]; const cmd_t *tab; int is142; } set_t;

static set_t set_scpi = { .tab = tab_scpi, .is142 = 0 };
static set_t set_142 = { .tab = tab_142, .is142 = 1 };
/* Each parser thread selects its own port, so the selection is per thread. */
static __thread int sel_scpi, sel_142;

static const char *err_text(int e)
{
    switch (e) {
    case 0: return "No error";
    case -7: return "Logging mode";
    case -104: return "Data type error";
    case -108: return "Parameter not allowed";
    case -109: return "Missing parameter";
    case -113: return "Undefined header";
    case -203: return "Command protected";
    case -213: return "Init ignored";
    case -221: return "Settings conflict";
    case -222: return "Data out of range";
    case -350: return "Queue overflow";
    default: return e < -99 ? "Command error" : "Execution error";
    }
}

static void push_err(parser_t *p, int e)
{
    if (p->nerr < NERR) p->err[p->nerr++] = e;
    else p->err[NERR - 1] = -350;
}

static void out_str(parser_t *p, const char *s)
{
    while (*s && p->nout < OUTLEN - 1) p->out[p->nout++] = *s++;
    p->out[p->nout] = 0;
}

/* Raises the service request when an enabled operation event is pending and the SRE asks for it. */
static void check_srq(parser_t *p)
{
    uint8_t stb = (p->nerr ? 0x04 : 0) | ((p->oeven & p->oenab) ? 0x80 : 0);
    if ((stb & p->sre) && p->srq) p->srq(stb | 0x40);
}

/* ---- header matching ---- */

typedef struct { char sh[24], lg[24]; int opt, suffix; } node_t;

static int parse_pattern(const char *pat, node_t *n, int max)
{
    int k = 0;
    while (*pat && k < max) {
        int opt = 0, a = 0, b = 0;
        if (*pat == '[') { opt = 1; pat++; }
        if (*pat == ':') pat++;
        memset(&n[k], 0, sizeof(node_t));
        while (*pat && *pat != ':' && *pat != '[' && *pat != ']' && *pat != '#') {
            if (!islower((unsigned char)*pat)) n[k].sh[a++] = *pat;
            n[k].lg[b++] = toupper((unsigned char)*pat);
            pat++;
        }
        if (*pat == '#') { n[k].suffix = 1; pat++; }
        if (*pat == ']') pat++;
        n[k].opt = opt;
        k++;
    }
    return k;
}

static int match_nodes(const node_t *n, int nn, char tok[][32], int nt, int *index)
{
    char word[32];
    int len, suf = -1;

    if (nn == 0) return nt == 0;
    if (n->opt && match_nodes(n + 1, nn - 1, tok, nt, index)) return 1;
    if (nt == 0) return 0;
    strcpy(word, tok[0]);
    len = strlen(word);
    if (n->suffix) {
        while (len > 0 && isdigit((unsigned char)word[len - 1])) len--;
        if (word[len]) suf = atoi(word + len);
        word[len] = 0;
    }
    if (strcmp(word, n->sh) && strcmp(word, n->lg)) return 0;
    if (!match_nodes(n + 1, nn - 1, tok + 1, nt - 1, index)) return 0;
    if (suf > 0) *index = suf - 1;
    return 1;
}

/* ---- parameters ---- */

static char *next_param(char **pp)
{
    char *s = *pp, *r;
    int q = 0;

    while (*s == ' ' || *s == '\t') s++;
    if (!*s) return NULL;
    r = s;
    for (; *s && (q || *s != ','); s++) if (*s == '"' || *s == '\'') q = !q;
    if (*s == ',') *s++ = 0;
    *pp = s;
    s = r + strlen(r);
    while (s > r && (s[-1] == ' ' || s[-1] == '\t')) *--s = 0;
    if ((*r == '"' || *r == '\'') && s > r + 1 && s[-1] == *r) { s[-1] = 0; r++; }
    return r;
}

static int get_int(const char *s, int *v)
{
    char *e;
    long l = strtol(s, &e, 0);
    if (*e == '.' || *e == 'e' || *e == 'E') l = (long)strtod(s, &e);
    if (e == s || *e) return -104;
    *v = (int)l;
    return 0;
}

/* Fills the transit struct from the parameters; returns 0 or an error number. */
static int fill_params(const char *spec, char *params, ts_t *t)
{
    int ni = 0, nd = 0, *iv[3] = { &t->iVal1, &t->iVal2, &t->iVal3 };
    char *pp = params, *a;
    double d;

    for (; *spec && *spec != '>'; spec++) {
        char c = *spec;
        a = next_param(&pp);
        if (!a) { if (isupper((unsigned char)c)) continue; return -109; }
        switch (tolower((unsigned char)c)) {
        case 'x': if (get_int(a, &t->iIndex)) return -104; break;
        case 'y': if (get_int(a, &t->iIndex2)) return -104; break;
        case 'i': if (ni > 2 || get_int(a, iv[ni++])) return -104; break;
        case 'p': if (get_int(a, &t->iVal1)) return -104; t->uiVal1 = (uint32_t)t->iVal1; break;
        case 'b':
            if (!strcasecmp(a, "ON")) *iv[ni] = 1;
            else if (!strcasecmp(a, "OFF")) *iv[ni] = 0;
            else if (get_int(a, iv[ni])) return -104;
            ni++;
            break;
        case 'u': {
            int k;
            for (k = 0; k < NUNITS && strcasecmp(a, units[k]); k++) ;
            if (k == NUNITS && get_int(a, &k)) return -104;
            *iv[ni++] = k;
            break;
        }
        case 'd': {
            char *e;
            if (!strcasecmp(a, "MIN") || !strcasecmp(a, "MAX")) return -104;
            d = strtod(a, &e);
            if (e == a || *e) return -104;
            if (nd < 5) t->dVal[nd++] = d;
            break;
        }
        case 's':
            snprintf((char *)t->cBlock, t->icBlockLen, "%s", a);
            break;
        }
    }
    return next_param(&pp) ? -108 : 0;
}

/* Finds the first entry whose header matches and whose parameters fit, and fills the transit
   struct for it. Returns 0, or the error to queue (-113 when no header matches). */
static int lookup(const cmd_t *tab, const char *hdr, const char *params, int query, ts_t *t, const cmd_t **found)
{
    char tok[16][32], copy[INLEN + 1];
    int nt = 0, c = 0, rc = -113;
    node_t nodes[16];
    uint8_t *block = t->cBlock;

    if (*hdr == ':') hdr++;
    memset(tok, 0, sizeof(tok));
    for (; *hdr && nt < 16; hdr++) {
        if (*hdr == ':') { nt++; c = 0; continue; }
        if (c < 31) tok[nt][c++] = toupper((unsigned char)*hdr);
    }
    nt++;
    for (; tab->hdr; tab++) {
        int nn = parse_pattern(tab->hdr, nodes, 16), index = 0, r;
        const char *spec = query ? tab->qry : tab->set;

        if (!match_nodes(nodes, nn, tok, nt, &index) || !spec) continue;
        memset(t, 0, sizeof *t);
        memset(block, 0, 256);
        t->iCommand = tab->cmd;
        t->iDirection = query ? 1 : 0;
        t->iIndex = index;
        t->cBlock = block;
        t->icBlockLen = 256;
        snprintf(copy, sizeof copy, "%s", params);
        if (!(r = fill_params(spec, copy, t))) { *found = tab; return 0; }
        if (rc == -113) rc = r;
    }
    return rc;
}

static void format_reply(parser_t *p, const char *spec, const ts_t *t)
{
    const int iv[3] = { t->iVal1, t->iVal2, t->iVal3 };
    int ni = 0, nd = 0, first = 1;
    char b[300];

    spec = strchr(spec, '>') + 1;
    if (!*spec) return;
    if (p->nout) out_str(p, ";");
    for (; *spec; spec++, first = 0) {
        if (!first) out_str(p, ",");
        switch (*spec) {
        case 'i': snprintf(b, sizeof b, "%d", iv[ni++]); break;
        case 'u': snprintf(b, sizeof b, "%s", iv[ni] >= 0 && iv[ni] < NUNITS ? units[iv[ni]] : "?"); ni++; break;
        case 'd': snprintf(b, sizeof b, "%.10g", t->dVal[nd++]); break;
        case 's': snprintf(b, sizeof b, "\"%s\"", (const char *)t->cBlock); break;
        case 'a': snprintf(b, sizeof b, "%s", (const char *)t->cBlock); break;
        }
        out_str(p, b);
    }
}

/* Answers the status commands from this parser's registers. */
static void native_cmd(parser_t *p, int cmd, int query, const ts_t *t)
{
    char b[80];
    unsigned v = 0;

    switch (cmd) {
    case N_ERR:
        v = p->nerr ? p->err[0] : 0;
        if (p->nerr) memmove(p->err, p->err + 1, --p->nerr * sizeof(int));
        snprintf(b, sizeof b, "%d,\"%s\"", (int)v, err_text((int)v));
        break;
    case N_CLS: p->nerr = 0; p->oeven = 0; return;
    case N_PRES: p->oenab = 0; p->qenab = 0; return;
    case N_STB: v = (p->nerr ? 0x04 : 0) | ((p->oeven & p->oenab) ? 0x80 : 0); break;
    case N_SRE: if (!query) { p->sre = t->iVal1; check_srq(p); return; } v = p->sre; break;
    case N_OCOND: v = p->ocond; break;
    case N_OEVEN: v = p->oeven; p->oeven = 0; break;
    case N_OENAB: if (!query) { p->oenab = t->iVal1; check_srq(p); return; } v = p->oenab; break;
    case N_QENAB: if (!query) { p->qenab = t->iVal1; return; } v = p->qenab; break;
    case N_QUES: v = 0; break;
    }
    if (cmd != N_ERR) snprintf(b, sizeof b, "%u", v);
    if (p->nout) out_str(p, ";");
    out_str(p, b);
}

/* Parses one program message: commands split by ';', each matched, checked and handed to the callback. */
static int parse(set_t *s, parser_t *p, void *tsv, cb_ts cb)
{
    char msg[INLEN + 1], prefix[INLEN + 1] = "", full[2 * INLEN + 2], *cmd, *next;
    uint8_t block[256];
    int n = 0, k, q = 0, ncmd = 0;
    static locale_t c_numeric;
    locale_t old;

    /* Numbers are read and written with '.', whatever the process locale. */
    if (!c_numeric) c_numeric = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
    old = uselocale(c_numeric);

    for (k = 0; k < p->nin && p->in[k] != EOM; k++)
        if (p->in[k] < 0x100) msg[n++] = (char)p->in[k];
    msg[n] = 0;
    p->nin = (k < p->nin) ? p->nin - k - 1 : 0;
    memmove(p->in, p->in + k + 1, p->nin * sizeof(int));

    for (cmd = msg; cmd; cmd = next) {
        char *hdr, *params, *e;
        const cmd_t *c = NULL;
        int query, rc;
        ts_t t;

        for (next = cmd, q = 0; *next && (q || *next != ';'); next++) if (*next == '"') q = !q;
        if (*next) *next++ = 0; else next = NULL;
        while (isspace((unsigned char)*cmd)) cmd++;
        if (!*cmd) continue;
        hdr = cmd;
        for (params = hdr; *params && !isspace((unsigned char)*params); params++) ;
        if (*params) *params++ = 0;
        e = hdr + strlen(hdr);
        query = (e > hdr && e[-1] == '?');
        if (query) e[-1] = 0;

        t.cBlock = block;
        rc = lookup(s->tab, hdr, params, query, &t, &c);
        if (rc == -113 && *hdr != ':' && *hdr != '*' && *prefix) {
            snprintf(full, sizeof full, "%s:%s", prefix, hdr);
            rc = lookup(s->tab, full, params, query, &t, &c);
        }
        if (*hdr != '*') {
            snprintf(prefix, sizeof prefix, "%s", *hdr == ':' ? hdr + 1 : hdr);
            if ((e = strrchr(prefix, ':'))) *e = 0; else *prefix = 0;
        }
        ncmd++;
        if (rc) { push_err(p, rc); continue; }

        if (c->cmd < 0) { native_cmd(p, c->cmd, query, &t); continue; }
        if (s->is142) {
            ts142_t *u = tsv;
            memcpy(u, &t, offsetof(ts142_t, dVal));
            u->dVal[0] = t.dVal[0]; u->dVal[1] = t.dVal[1];
            u->cBlock = t.cBlock; u->icBlockLen = t.icBlockLen;
            cb(u);
            memcpy(&t, u, offsetof(ts142_t, dVal));
            t.dVal[0] = u->dVal[0]; t.dVal[1] = u->dVal[1];
        } else {
            ts_t *u = tsv;
            *u = t;
            cb(u);
            t = *u;
        }
        block[sizeof block - 1] = 0;
        t.cBlock = block;
        if (t.iError) push_err(p, t.iError);
        else if (query) format_reply(p, c->qry, &t);
    }
    uselocale(old);
    check_srq(p);
    return ncmd;
}

/* The bits the program only ever sets (range change complete, zero complete, zero started, range compare alarm,
 * switch changed) are events: the parser clears them at once, so each signal latches its event bit (and the service
 * request) again and the condition register holds no alarm that has passed. */
#define OPER_EVENTS 0x019A

static void set_oper(parser_t *p, uint16_t reg, uint16_t state)
{
    if (state) {
        p->oeven |= reg & (OPER_EVENTS | ~p->ocond);
        p->ocond |= reg & ~OPER_EVENTS;
        check_srq(p);
    } else {
        p->ocond &= ~reg;
    }
}

static void reset(parser_t *p)
{
    cb_srq srq = p->srq;
    memset(p, 0, sizeof *p);
    p->srq = srq;
}

static void put_in(parser_t *p, int16_t c)
{
    if (p->nin < INLEN) p->in[p->nin++] = (uint16_t)c;
}

static uint16_t get_out(parser_t *p)
{
    if (p->rd < p->nout) return (uint8_t)p->out[p->rd++];
    p->nout = p->rd = 0;
    return 0;
}

static void new_command(parser_t *p)
{
    p->nout = p->rd = 0;
    p->out[0] = 0;
}

static int port(int16_t i) { return (i >= 0 && i < NPORTS) ? i : 0; }

/* ---- SCPI_DLLEmu.dll ---- */
#define P (&set_scpi.p[sel_scpi])
void SCPI_DLL_initScpi(void) { for (int i = 0; i < NPORTS; i++) reset(&set_scpi.p[i]); }
void SCPI_DLL_selectParser(int16_t i) { sel_scpi = port(i); }
void SCPI_DLL_setupCallBack(cb_srq f) { P->srq = f; }
void SCPI_DLL_PrepareNewCommand(void) { new_command(P); }
void SCPI_DLL_parserHardReset(void) { reset(P); }
void SCPI_DLL_PutInBuffer(int16_t c) { put_in(P, c); }
int SCPI_DLL_parseSCPI(ts_t *t, cb_ts cb, cb_gc gc) { (void)gc; return parse(&set_scpi, P, t, cb); }
uint16_t SCPI_DLL_getFromBuff(void) { return get_out(P); }
void SCPI_DLL_sendError(int16_t e) { push_err(P, e); }
void SCPI_DLL_setOperCondReg(uint16_t reg, uint16_t state) { set_oper(P, reg, state); }
#undef P

/* ---- SCPI_DLL_142Emu.dll: its DllImports name the same functions, so DPI.exe.config maps each one, e.g.
 * <dllmap dll="SCPI_DLL_142Emu.dll" target="libdpistubs.so">
 *   <dllentry dll="libdpistubs.so" name="SCPI_DLL_parseSCPI" target="SCPI142_DLL_parseSCPI"/> ... (all ten) </dllmap> */
#define P (&set_142.p[sel_142])
void SCPI142_DLL_initScpi(void) { for (int i = 0; i < NPORTS; i++) reset(&set_142.p[i]); }
void SCPI142_DLL_selectParser(int16_t i) { sel_142 = port(i); }
void SCPI142_DLL_setupCallBack(cb_srq f) { P->srq = f; }
void SCPI142_DLL_PrepareNewCommand(void) { new_command(P); }
void SCPI142_DLL_parserHardReset(void) { reset(P); }
void SCPI142_DLL_PutInBuffer(int16_t c) { put_in(P, c); }
int SCPI142_DLL_parseSCPI(ts142_t *t, cb_ts cb, cb_gc gc) { (void)gc; return parse(&set_142, P, t, cb); }
uint16_t SCPI142_DLL_getFromBuff(void) { return get_out(P); }
void SCPI142_DLL_sendError(int16_t e) { push_err(P, e); }
void SCPI142_DLL_setOperCondReg(uint16_t reg, uint16_t state) { set_oper(P, reg, state); }
#undef P
