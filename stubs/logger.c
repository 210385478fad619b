/*
 * Stand-in for the temperature logger and its drivers: the HID driver AHid.dll, the FTDI D2XX
 * driver FTD2XX.dll and, built with -DLOGGER_PTY_MAIN as tlogger-pty, the logger at the far end
 * of a virtual COM port (a pseudo-terminal). No logger exists here: every answer is computed from
 * the profile file named by the environment variable THERMOLOGGER_PROFILE (format in
 * README.md, "Logger profile"). Each temperature becomes the ADC counts the logger would send by
 * inverting the PC's conversions (HIDusbDeviceDataService, LoggerBlockData, SettingsUsb).
 */
#define _GNU_SOURCE
#include <math.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAXROWS 5460            /* HID memory counter is a u16 in bytes, 12 bytes a sample */
#define EMPTY 4095              /* probe not connected */

/* ---------------------------------------------------------------- profile and counts */

static struct {
	int loaded, n, hid, current, badstatus;  /* badstatus: a damaged logger, status check sums off by it */
	double interval, battery, inner, maxinner, version;
	int off[6], cal[6];                     /* logical order S1..S5, NTC */
	double temp[MAXROWS][6];                /* °C, NAN = not connected */
	unsigned short raw[MAXROWS][6];         /* ADC counts, logical order T1..T5, NTC */
} P;

/* SettingsUsb.NTC_CompTable: cold-junction microvolts by whole °C 0..150 */
static const unsigned NTC_CompTable[151] = { 0, 39, 79, 119, 158, 198, 238, 277, 317, 357, 397, 437, 477, 517, 557, 597, 637, 677, 718, 758, 798, 838, 879, 919, 960, 1000, 1041, 1081, 1122, 1163, 1203, 1244, 1285, 1326, 1366, 1407, 1448, 1489, 1530, 1571, 1612, 1653, 1694, 1735, 1776, 1817, 1858, 1899, 1941, 1982, 2023, 2064, 2106, 2147, 2188, 2230, 2271, 2312, 2354, 2395, 2436, 2478, 2519, 2561, 2602, 2644, 2685, 2727, 2768, 2810, 2851, 2893, 2934, 2976, 3017, 3059, 3100, 3142, 3184, 3225, 3267, 3308, 3350, 3391, 3433, 3474, 3516, 3557, 3599, 3640, 3682, 3723, 3765, 3806, 3848, 3889, 3931, 3972, 4013, 4055, 4096, 4138, 4179, 4220, 4262, 4303, 4344, 4385, 4427, 4468, 4509, 4550, 4591, 4633, 4674, 4715, 4756, 4797, 4838, 4879, 4920, 4961, 5002, 5043, 5084, 5124, 5165, 5206, 5247, 5288, 5328, 5369, 5410, 5450, 5491, 5532, 5572, 5613, 5653, 5694, 5735, 5775, 5815, 5856, 5896, 5937, 5977, 6017, 6058, 6098, 6138 };
/* SettingsUsb.SensorCompDefaultValue, here in logical order S1..S5, NTC */
static const int CompDefault[6] = { 3539, 3539, 3539, 3539, 3539, 1407 };

static double comp(int l)               /* calibration factor the PC applies; 0/0xFFFF = none */
{
	return P.cal[l] == 0 || P.cal[l] == 0xFFFF ? 1.0 : (double)CompDefault[l] / (double)P.cal[l];
}

static double ntc_mv_komp(double t)     /* SettingsUsb.GetNTCmVKomp */
{
	if (t < 0) return NTC_CompTable[0];
	if (t > 150) return NTC_CompTable[150];
	if (t == floor(t)) return NTC_CompTable[(int)t];
	int f = (int)floor(t), c = (int)ceil(t);
	return NTC_CompTable[f] * (c - t) + NTC_CompTable[c] * (t - f);
}

static double ntc_sh(double r)          /* Steinhart–Hart form of LoggerBlockData.InitBlockNTCValue */
{
	double x = log(43200 * r / 4096 / (1 - r / 4096));
	return 1 / (8.271111E-4 + 2.08802E-4 * x + 8.05920E-8 * pow(x, 3)) - 273.15;
}

static double ntc_decode(int raw)       /* NTC °C as the PC decodes it, including its end values */
{
	double r = ((double)P.off[5] + raw) * comp(5);
	if (r >= 1 && r <= 4094) return ntc_sh(r);
	return r <= 1 ? 484.3285569 - 273.15 : -86.0392309 - 273.15;
}

static double typek(double p)           /* LoggerBlockData.GetSensorValue: microvolts -> °C */
{
	return 0.025083550000000 * p + 0.000000078601060 * pow(p, 2) - 2.503131E-10 * pow(p, 3)
		+ 8.31527E-14 * pow(p, 4) - 1.228034E-17 * pow(p, 5) + 9.804036E-22 * pow(p, 6)
		- 4.41303E-26 * pow(p, 7) + 1.057734E-30 * pow(p, 8) - 1.052755E-35 * pow(p, 9);
}

static double neg_ntc_sh(double r) { return -ntc_sh(r); }

static double bisect(double (*f)(double), double y, double lo, double hi)  /* f rising on [lo,hi] */
{
	for (int i = 0; i < 100; i++) {
		double m = (lo + hi) / 2;
		if (f(m) < y) lo = m; else hi = m;
	}
	return (lo + hi) / 2;
}

static int count(double x) { long r = lround(x); return r < 0 ? 0 : r > 4095 ? 4095 : (int)r; }

static int ntc_encode(double t)
{
	return isnan(t) ? EMPTY : count(bisect(neg_ntc_sh, -t, 1, 4094) / comp(5) - P.off[5]);
}

static int tc_encode(int l, double t, double ntc)   /* ntc = NTC °C as the PC decodes it */
{
	if (isnan(t)) return EMPTY;
	double uv = bisect(typek, t, -1000, 24500) - ntc_mv_komp(ntc);   /* polynomial rises up to 24.5 mV */
	return count(uv * 154.3209877 / 610.5006105006105 / comp(l) - P.off[l]);
}

static void ints(const char *v, int *dst)
{
	for (int i = 0; i < 6 && *v; i++) {
		dst[i] = (int)strtol(v, (char **)&v, 10);
		v += strspn(v, ", \t");
	}
}

static void load_profile(void)
{
	const char *fn = getenv("THERMOLOGGER_PROFILE");
	FILE *f = fn ? fopen(fn, "r") : NULL;
	char line[1024], *s, *v, *e;
	if (!f) return;
	P.interval = 1; P.battery = 3.6; P.inner = 25; P.maxinner = 40; P.version = 1; P.hid = 1; P.current = -1;
	for (int l = 0; l < 6; l++) P.cal[l] = CompDefault[l];
	while (fgets(line, sizeof line, f)) {
		s = line + strspn(line, " \t");
		s[strcspn(s, "#\r\n")] = 0;
		if (!*s) continue;
		if ((v = strchr(s, '='))) {
			*v++ = 0;
			s[strcspn(s, " \t")] = 0;
			if (!strcmp(s, "interval")) P.interval = atof(v);
			else if (!strcmp(s, "battery")) P.battery = atof(v);
			else if (!strcmp(s, "inner")) P.inner = atof(v);
			else if (!strcmp(s, "maxinner")) P.maxinner = atof(v);
			else if (!strcmp(s, "version")) P.version = atof(v);
			else if (!strcmp(s, "offsets")) ints(v, P.off);
			else if (!strcmp(s, "cal")) ints(v, P.cal);
			else if (!strcmp(s, "hid")) P.hid = atoi(v);
			else if (!strcmp(s, "current")) P.current = atoi(v);
			else if (!strcmp(s, "badstatus")) P.badstatus = atoi(v);
		} else if (P.n < MAXROWS) {
			for (int i = 0; i < 6; i++) {         /* T1..T5, NTC; empty field = not connected */
				double *t = &P.temp[P.n][i];
				*t = strtod(s, &e);
				if (e == s) *t = NAN;
				s += strcspn(s, ",");
				if (*s) s++;
			}
			P.n++;
		}
	}
	fclose(f);
	if (P.current < 0 || P.current >= P.n) P.current = P.n - 1;
	for (int r = 0; r < P.n; r++) {
		P.raw[r][5] = ntc_encode(P.temp[r][5]);
		double ntc = ntc_decode(P.raw[r][5]);
		for (int l = 0; l < 5; l++) P.raw[r][l] = tc_encode(l, P.temp[r][l], ntc);
	}
	P.loaded = 1;
}

/* (Re)loads when the variable names another file, so one process can switch profiles. */
static int profile(void)
{
	static char last[4096] = "";
	static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
	const char *fn = getenv("THERMOLOGGER_PROFILE");
	pthread_mutex_lock(&lock);
	if (strcmp(fn ? fn : "", last)) {
		snprintf(last, sizeof last, "%s", fn ? fn : "");
		memset(&P, 0, sizeof P);
		load_profile();
	}
	pthread_mutex_unlock(&lock);
	return P.loaded;
}

/* ---------------------------------------------------------------- frames */

static const unsigned short Empty[6] = { EMPTY, EMPTY, EMPTY, EMPTY, EMPTY, EMPTY };
static const unsigned short *current(void) { return P.n ? P.raw[P.current] : Empty; }
static int rnd(double x) { return (int)lround(x); }
static int inner_raw(double t) { return rnd(((t + 40) * 10 + 100) / 0.6105006105006106); }
static void be16(unsigned char *p, int v) { p[0] = v >> 8; p[1] = v; }

/* HID status reply (Comm.Read_Status) */
static void hid_status(unsigned char *r)
{
	int sum = 0;
	r[1] = r[2] = 0xC0;
	for (int l = 0; l < 6; l++) {           /* Kanal1..5, NTC = T1..T5, NTC */
		be16(r + 5 + 2 * l, current()[l]);
		r[17 + 3 * l] = (unsigned char)P.off[l];
		be16(r + 18 + 3 * l, P.cal[l]);
	}
	be16(r + 50, inner_raw(P.inner));
	be16(r + 52, inner_raw(P.maxinner));
	for (int i = 17; i <= 34; i++) sum += r[i];
	be16(r + 54, sum + P.badstatus);
	be16(r + 56, P.n * 12);                 /* memory used: BlockstoRead = ceil(memory / 60) */
	r[58] = rnd(P.interval * 10);
	r[59] = rnd((P.battery - 0.8) / 0.055882);
	r[62] = rnd(P.version * 100 - 100);
}

/* HID data reply: 5 samples of K1..K5, NTC; samples past the end read 4095 and are trimmed */
static void hid_block(unsigned char *r, int b)
{
	r[1] = r[2] = 0xAB;
	be16(r + 3, b);
	for (int s = 0; s < 5; s++)
		for (int l = 0; l < 6; l++)
			be16(r + 5 + 12 * s + 2 * l, 5 * b + s < P.n ? P.raw[5 * b + s][l] : EMPTY);
}

/* Serial 16-byte block: six 12-bit values placed by SettingsUsb.SensorDataPos (physical order) */
static const unsigned char L2P[6] = { 3, 2, 4, 1, 5, 0 };          /* SensorLogical2PhysicalPos */
static const unsigned char DataPos[6][3] = { { 8, 9, 0 }, { 5, 6, 0 }, { 7, 6, 1 }, { 10, 9, 1 }, { 11, 12, 0 }, { 13, 12, 1 } };
static const unsigned char OffsetPos[6] = { 25, 19, 22, 28, 36, 39 };
static const unsigned char CompPos[6][2] = { { 26, 27 }, { 20, 21 }, { 23, 24 }, { 29, 35 }, { 37, 38 }, { 40, 41 } };

static void ser_sample(unsigned char *b, const unsigned short *v)
{
	for (int l = 0; l < 6; l++) {
		const unsigned char *p = DataPos[L2P[l]];
		b[p[0]] = v[l] & 0xFF;
		b[p[1]] |= (v[l] >> 8 & 0x0F) << (p[2] ? 4 : 0);
	}
}

static void ser_seal(unsigned char *b, int ack)   /* header and little-endian checksum */
{
	int s = 0;
	b[0] = 0xFC; b[1] = ack;
	for (int i = 2; i <= 13; i++) s += b[i];
	b[14] = s; b[15] = s >> 8;
}

static void ser_status(unsigned char *f)
{
	memset(f, 0, 80);
	ser_sample(f, current());
	for (int l = 0; l < 6; l++) {
		int p = L2P[l];
		f[OffsetPos[p]] = (unsigned char)P.off[l];
		f[CompPos[p][0]] = P.cal[l];
		f[CompPos[p][1]] = P.cal[l] >> 8;
	}
	be16(f + 42, inner_raw(P.inner));
	be16(f + 44, inner_raw(P.maxinner));
	be16(f + 50, P.n);
	f[52] = rnd(P.interval * 10);
	f[53] = rnd((P.battery - 0.8) / 0.055882);
	for (int k = 0; k < 5; k++) ser_seal(f + 16 * k, 0xC0 + k);
	f[78] += P.badstatus;
}

typedef struct { unsigned char *d; size_t len, cap; } buf_t;

static void buf_add(buf_t *b, const unsigned char *p, size_t n)
{
	if (b->len + n > b->cap) b->d = realloc(b->d, b->cap = (b->len + n) * 2);
	memcpy(b->d + b->len, p, n);
	b->len += n;
}

static void buf_drop(buf_t *b, size_t n) { memmove(b->d, b->d + n, b->len - n); b->len -= n; }

/* Takes bytes the PC sent; appends the answer to each request FC FC cmd 00 00 00 00 cmd 00 */
static void ser_feed(buf_t *req, const unsigned char *in, size_t n, buf_t *out)
{
	unsigned char f[80];
	buf_add(req, in, n);
	while (req->len >= 9) {
		const unsigned char *q = req->d;
		if (q[0] != 0xFC || q[1] != 0xFC || q[7] != q[2] || q[3] || q[4] || q[5] || q[6] || q[8]
			|| (q[2] != 0xBF && q[2] != 0xAA)) {
			buf_drop(req, 1);
			continue;
		}
		if (q[2] == 0xBF) {
			ser_status(f);
			buf_add(out, f, 80);
		} else for (int i = 0; i < P.n; i++) {
			memset(f, 0, 16);
			ser_sample(f, P.raw[i]);
			ser_seal(f, 0xAB);
			buf_add(out, f, 16);
		}
		buf_drop(req, 9);
	}
}

/* ---------------------------------------------------------------- AHid.dll */

static unsigned char hid_reply[65];
static int hid_pending, hid_next;

int AHid_Attached(void) { return profile() && P.hid ? 1 : 0; }

int AHid_Write(const unsigned char *report, unsigned int length)
{
	if (!AHid_Attached() || length != 65) return 0;
	memset(hid_reply, 0, sizeof hid_reply);
	hid_pending = 1;
	if (report[1] == 0x33 && report[2] == 0x33) {           /* reset: rewind, no reply */
		hid_next = 0;
		hid_pending = 0;
	} else if (report[1] == 0xBF && report[2] == 0xBF) {
		hid_status(hid_reply);
	} else if (report[1] == 0xAA && report[2] == 0xAA) {
		hid_block(hid_reply, hid_next);
		if (++hid_next >= (P.n + 4) / 5) hid_next = 0;
	} else {
		hid_pending = 0;
	}
	return 1;
}

int AHid_Read(unsigned char *report, unsigned int length)
{
	if (!AHid_Attached() || length != 65 || !hid_pending) return 0;
	memcpy(report, hid_reply, 65);
	hid_pending = 0;
	return 1;
}

/* ---------------------------------------------------------------- FTD2XX.dll */

enum { FT_OK, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_INVALID_PARAMETER = 6 };
#define FT_HANDLE 0x7E10u

static buf_t ft_rx, ft_req;
static int ft_open;
static unsigned int ft_timeout = 300;   /* read time-out, ms */

static unsigned int ft_check(unsigned int h) { return ft_open && h == FT_HANDLE ? FT_OK : FT_INVALID_HANDLE; }
static void ft_purge(unsigned int mask) { if (mask & 1) ft_rx.len = 0; if (mask & 2) ft_req.len = 0; }

unsigned int FT_ListDevices(void *arg1, void *arg2, unsigned int flags)
{
	if (flags != 0x80000000u) return FT_INVALID_PARAMETER;   /* FT_LIST_NUMBER_ONLY */
	*(unsigned int *)arg1 = profile() ? 1 : 0;
	return FT_OK;
}

unsigned int FT_Open(unsigned int device, unsigned int *handle)
{
	if (!profile() || device != 0) return FT_DEVICE_NOT_FOUND;
	if (ft_open) return FT_DEVICE_NOT_OPENED;
	ft_open = 1;
	ft_purge(3);
	*handle = FT_HANDLE;
	return FT_OK;
}

unsigned int FT_Close(unsigned int h)
{
	if (ft_check(h)) return FT_INVALID_HANDLE;
	ft_open = 0;
	ft_purge(3);
	return FT_OK;
}

unsigned int FT_SetBaudRate(unsigned int h, unsigned int baud) { return ft_check(h); }
unsigned int FT_SetFlowControl(unsigned int h, unsigned short flow, unsigned char xon, unsigned char xoff) { return ft_check(h); }
unsigned int FT_Purge(unsigned int h, unsigned int mask) { if (!ft_check(h)) ft_purge(mask); return ft_check(h); }

unsigned int FT_SetTimeouts(unsigned int h, unsigned int rd, unsigned int wr)
{
	if (!ft_check(h)) ft_timeout = rd;
	return ft_check(h);
}

unsigned int FT_Write(unsigned int h, void *buffer, unsigned int n, unsigned int *written)
{
	if (ft_check(h)) return FT_INVALID_HANDLE;
	ser_feed(&ft_req, buffer, n, &ft_rx);
	*written = n;
	return FT_OK;
}

unsigned int FT_Read(unsigned int h, void *buffer, unsigned int n, unsigned int *returned)
{
	if (ft_check(h)) return FT_INVALID_HANDLE;
	if (ft_rx.len < n) {                    /* nothing more will come: wait out the time-out */
		struct timespec ts = { ft_timeout / 1000, ft_timeout % 1000 * 1000000L };
		nanosleep(&ts, NULL);
	}
	*returned = n < ft_rx.len ? n : (unsigned int)ft_rx.len;
	if (*returned) {
		memcpy(buffer, ft_rx.d, *returned);
		buf_drop(&ft_rx, *returned);
	}
	return FT_OK;
}

unsigned int FT_GetQueueStatus(unsigned int h, unsigned int *rx)
{
	if (ft_check(h)) return FT_INVALID_HANDLE;
	*rx = (unsigned int)ft_rx.len;
	return FT_OK;
}

/* ---------------------------------------------------------------- tlogger-pty (VCP) */
#ifdef LOGGER_PTY_MAIN
#include <fcntl.h>
#include <poll.h>
#include <signal.h>
#include <termios.h>
#include <unistd.h>

static const char *link_path;
static void on_signal(int sig) { unlink(link_path); _exit(0); }

int main(int argc, char **argv)
{
	if (argc != 2) {
		fprintf(stderr, "usage: THERMOLOGGER_PROFILE=profile %s /tmp/ttyTL0\n", argv[0]);
		return 2;
	}
	if (!profile()) {
		fprintf(stderr, "%s: no profile (set THERMOLOGGER_PROFILE to a readable file)\n", argv[0]);
		return 1;
	}
	int m = posix_openpt(O_RDWR | O_NOCTTY);
	if (m < 0 || grantpt(m) || unlockpt(m)) { perror("posix_openpt"); return 1; }
	const char *slave = ptsname(m);
	int s = open(slave, O_RDWR | O_NOCTTY);
	struct termios t;
	tcgetattr(s, &t);
	cfmakeraw(&t);
	cfsetspeed(&t, B57600);
	tcsetattr(s, TCSANOW, &t);
	close(s);                               /* while no program has the port open, the master hangs up */
	link_path = argv[1];
	unlink(link_path);
	if (symlink(slave, link_path)) { perror(link_path); return 1; }
	signal(SIGTERM, on_signal);
	signal(SIGINT, on_signal);
	printf("%s\n", slave);
	fflush(stdout);
	fcntl(m, F_SETFL, O_NONBLOCK);

	buf_t req = { 0 }, out = { 0 };
	unsigned char in[256];
	for (;;) {
		struct pollfd pf = { m, POLLIN | (out.len ? POLLOUT : 0), 0 };
		if (poll(&pf, 1, -1) < 0) continue;
		if (pf.revents & POLLHUP) {             /* port closed: what the logger sends is lost */
			out.len = 0;
			usleep(10000);
			continue;
		}
		if (pf.revents & POLLIN) {
			ssize_t k = read(m, in, sizeof in);
			if (k > 0) ser_feed(&req, in, k, &out);
		}
		if (out.len && (pf.revents & POLLOUT)) {
			ssize_t k = write(m, out.d, out.len);
			if (k > 0) buf_drop(&out, k);
		}
	}
}
#endif
