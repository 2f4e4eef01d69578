/*
 * Stand-in for the USB adapter's native library AID.dll (the FT_* entry points the 001 board
 * drivers and the flash programmer call), with one evaluation board on the adapter. Not the
 * vendor library. Built into libAID.so beside the assemblies, where Mono finds it for "AID.dll".
 *
 * The API has no handle: there is one adapter. FT_Open opens it; FT_Open on an adapter that is
 * already open closes it and returns 1, so the caller opens it again. Closing drops the bytes
 * waiting to be read. The board keeps its memory for the life of the process.
 *
 * Command bytes sent with FT_Write (lengths are big-endian, addresses big-endian):
 *   0x01 SPI write   dev alen nHi nLo addr[alen] data[n]
 *   0x02 SPI read    dev alen nHi nLo dummy addr[alen]          -> n bytes to read
 *   0x04 wait        ticks
 *   0x09 I2C write   dev nHi nLo bytes[n]                        (subaddress, then data)
 *   0x0A I2C read    dev alen nHi nLo addr[alen]                 -> n bytes to read
 *   0x10 flash write sel alen nHi nLo cmd[alen] data[n]          (SPI flash command + address)
 *   0x20 flash read  sel alen nHi nLo dummy cmd[alen]           -> n bytes to read
 *
 * The parts on the board, by SPI select or I2C address (dev):
 *   SPI 0   AD1940/AD1941 SigmaDSP   (safeload slots 2624-2633, commit at 2642)
 *   SPI 1   AD1953 SigmaDSP          (safeload slots 274-278, commit at 256)
 *   SPI 2   AD71027                  (byte registers)
 *   SPI 3   AD1938 codec             (address bytes chip|R/W, register)
 *   I2C 0x08, 0x0A, 0x0C, 0x0E  AD1938 codec (one subaddress byte)
 *   I2C other  ADAV4x0 SigmaDSP      (two subaddress bytes; safeload slots 4160-4169, commit 4178)
 *   other SPI selects: AD1940 family
 * A memory write runs on over consecutive addresses, each address taking its word size.
 * The adapter's own SPI flash (128 KB) answers WREN 0x06, WRDI 0x04, RDSR 0x05, READ 0x03,
 * 32 KB block erase 0x52 and page program 0x02 (page wraps at 256 bytes, bits only go 1 to 0).
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define FT_OK 0
#define FT_REOPEN 1
#define FT_DEVICE_NOT_OPENED 3
#define FT_IO_ERROR 4

enum { BUS_SPI, BUS_I2C };
enum { CHIP_AD1940, CHIP_AD1953, CHIP_PLAIN, CHIP_CODEC, CHIP_ADAV4X0 };

#define WORDS 8192
#define WORD_MAX 5
#define CHIPS 32
#define FLASH_SIZE 0x20000

struct chip
{
	int used, bus, dev, kind;
	unsigned loaded;	/* bit i: safeload slot i holds a target not yet committed */
	unsigned char mem[WORDS][WORD_MAX];
};

static struct chip chips[CHIPS];
static int is_open;
static unsigned char *rxq;
static size_t rx_len, rx_cap;
static unsigned char bit_mask, bit_mode;
static unsigned char flash[FLASH_SIZE];
static int flash_ready;
static unsigned char flash_status;	/* bit 1: write enable latch */

static int kind_of(int bus, int dev)
{
	if (bus == BUS_I2C)
		return (dev == 0x08 || dev == 0x0A || dev == 0x0C || dev == 0x0E) ? CHIP_CODEC : CHIP_ADAV4X0;
	switch (dev)
	{
		case 1: return CHIP_AD1953;
		case 2: return CHIP_PLAIN;
		case 3: return CHIP_CODEC;
		default: return CHIP_AD1940;
	}
}

static struct chip *find_chip(int bus, int dev)
{
	int i;
	for (i = 0; i < CHIPS; i++)
		if (chips[i].used && chips[i].bus == bus && chips[i].dev == dev)
			return &chips[i];
	for (i = 0; i < CHIPS; i++)
		if (!chips[i].used)
		{
			chips[i].used = 1;
			chips[i].bus = bus;
			chips[i].dev = dev;
			chips[i].kind = kind_of(bus, dev);
			return &chips[i];
		}
	return &chips[CHIPS - 1];
}

static int word_size(int kind, unsigned a)
{
	switch (kind)
	{
		case CHIP_AD1940:
			if (a <= 1023) return 4;
			if (a <= 2628) return 5;
			if (a <= 2645) return 2;
			return 1;
		case CHIP_AD1953:
			if (a <= 255) return 3;
			if (a <= 257) return 2;
			if (a <= 273) return 3;
			if (a <= 278) return 4;
			if (a >= 512 && a <= 1024) return 4;
			return 1;
		case CHIP_ADAV4X0:
			if (a <= 1023) return 4;
			if (a <= 4164) return 5;
			if (a <= 4197) return 2;
			if (a >= 4352 && a <= 4361) return 1;
			if (a >= 4362 && a <= 4371) return 2;
			return 1;
		default:
			return 1;
	}
}

/* Copies each loaded slot's value into the word at its target address: the last bytes of the
 * slot, as many as the target word holds. */
static void commit(struct chip *c, unsigned data0, unsigned addr0, int slot_has_addr)
{
	int i, w;
	unsigned target;
	for (i = 0; i < 5; i++)
	{
		if (!(c->loaded & (1u << i)))
			continue;
		if (slot_has_addr)
		{
			/* AD1953 slot: target byte, then a 3-byte value */
			target = c->mem[data0 + i][0];
			memcpy(c->mem[target], &c->mem[data0 + i][1], 3);
			continue;
		}
		target = ((unsigned)c->mem[addr0 + i][0] << 8) | c->mem[addr0 + i][1];
		if (target >= WORDS)
			continue;
		w = word_size(c->kind, target);
		memcpy(c->mem[target], &c->mem[data0 + i][WORD_MAX - w], w);
	}
	c->loaded = 0;
}

/* Runs when a word of memory has been written: loads safeload slots and commits them. */
static void word_written(struct chip *c, unsigned a)
{
	switch (c->kind)
	{
		case CHIP_AD1940:
			if (a >= 2629 && a <= 2633)
				c->loaded |= 1u << (a - 2629);
			if (a == 2642 && (c->mem[2642][1] & 0x30))
			{
				commit(c, 2624, 2629, 0);
				c->mem[2642][1] &= ~0x30;
			}
			break;
		case CHIP_ADAV4X0:
			if (a >= 4165 && a <= 4169)
				c->loaded |= 1u << (a - 4165);
			if (a == 4178 && (c->mem[4178][1] & 0x30))
			{
				commit(c, 4160, 4165, 0);
				c->mem[4178][1] &= ~0x30;
			}
			break;
		case CHIP_AD1953:
			if (a >= 274 && a <= 278)
				c->loaded |= 1u << (a - 274);
			if (a == 256 && (c->mem[256][0] & 0x02))
			{
				commit(c, 274, 0, 1);
				c->mem[256][0] &= ~0x02;
			}
			break;
	}
}

static void chip_write(struct chip *c, unsigned a, const unsigned char *d, size_t n)
{
	size_t i;
	int pos = 0;
	for (i = 0; i < n && a < WORDS; i++)
	{
		c->mem[a][pos++] = d[i];
		if (pos == word_size(c->kind, a))
		{
			word_written(c, a);
			a++;
			pos = 0;
		}
	}
	if (pos > 0 && a < WORDS)
		word_written(c, a);
}

static void queue_byte(unsigned char b)
{
	unsigned char *grown;
	if (rx_len == rx_cap)
	{
		grown = realloc(rxq, rx_cap ? rx_cap * 2 : 4096);
		if (!grown)
			return;	/* out of memory: the byte is lost, as on an overrun */
		rxq = grown;
		rx_cap = rx_cap ? rx_cap * 2 : 4096;
	}
	rxq[rx_len++] = b;
}

static void chip_read(struct chip *c, unsigned a, size_t n)
{
	size_t i;
	int pos = 0;
	for (i = 0; i < n; i++)
	{
		queue_byte(a < WORDS ? c->mem[a][pos] : 0);
		if (++pos == word_size(c->kind, a))
		{
			a++;
			pos = 0;
		}
	}
}

static unsigned address_of(const struct chip *c, const unsigned char *b, int alen)
{
	unsigned a = 0;
	int i;
	if (c->kind == CHIP_CODEC)
		return alen > 0 ? b[alen - 1] : 0;	/* register byte; the chip|R/W byte picks no register */
	for (i = 0; i < alen; i++)
		a = (a << 8) | b[i];
	return a;
}

static void flash_init(void)
{
	if (!flash_ready)
	{
		memset(flash, 0xFF, sizeof flash);
		flash_ready = 1;
	}
}

static unsigned flash_address(const unsigned char *cmd, int alen)
{
	unsigned a = 0;
	int i;
	for (i = 1; i < alen && i < 4; i++)
		a = (a << 8) | cmd[i];
	return a & (FLASH_SIZE - 1);
}

static void flash_command(const unsigned char *cmd, int alen, const unsigned char *d, size_t n)
{
	unsigned a;
	size_t i;
	flash_init();
	if (alen < 1)
		return;
	a = flash_address(cmd, alen);
	switch (cmd[0])
	{
		case 0x06:
			flash_status |= 0x02;
			break;
		case 0x04:
			flash_status &= ~0x02;
			break;
		case 0x52:
			if (flash_status & 0x02)
				memset(flash + (a & ~0x7FFFu), 0xFF, 0x8000);
			flash_status &= ~0x02;
			break;
		case 0x02:
			if (flash_status & 0x02)
				for (i = 0; i < n; i++)
					flash[(a & ~0xFFu) | ((a + i) & 0xFFu)] &= d[i];
			flash_status &= ~0x02;
			break;
	}
}

static void flash_read(const unsigned char *cmd, int alen, size_t n)
{
	unsigned a;
	size_t i;
	flash_init();
	a = alen > 0 ? flash_address(cmd, alen) : 0;
	for (i = 0; i < n; i++)
	{
		if (alen > 0 && cmd[0] == 0x05)
			queue_byte(flash_status);
		else if (alen > 0 && cmd[0] == 0x03)
			queue_byte(flash[(a + i) & (FLASH_SIZE - 1)]);
		else
			queue_byte(0xFF);
	}
}

uint32_t FT_ListDevices(void)
{
	return 1;
}

uint32_t FT_Open(void)
{
	if (is_open)
	{
		is_open = 0;
		rx_len = 0;
		return FT_REOPEN;
	}
	is_open = 1;
	rx_len = 0;
	return FT_OK;
}

uint32_t FT_Close(void)
{
	if (!is_open)
		return FT_DEVICE_NOT_OPENED;
	is_open = 0;
	rx_len = 0;
	return FT_OK;
}

uint32_t FT_Write(const unsigned char *b, uint64_t n)
{
	size_t i = 0, left, cnt;
	int alen, dev;
	struct chip *c;
	if (!is_open)
		return FT_DEVICE_NOT_OPENED;
	while (i < n)
	{
		left = n - i;
		switch (b[i])
		{
			case 0x01:
			case 0x10:
				if (left < 5)
					return FT_IO_ERROR;
				dev = b[i + 1];
				alen = b[i + 2];
				cnt = ((size_t)b[i + 3] << 8) | b[i + 4];
				if (left < 5 + alen + cnt)
					return FT_IO_ERROR;
				if (b[i] == 0x10)
					flash_command(b + i + 5, alen, b + i + 5 + alen, cnt);
				else
				{
					c = find_chip(BUS_SPI, dev);
					chip_write(c, address_of(c, b + i + 5, alen), b + i + 5 + alen, cnt);
				}
				i += 5 + alen + cnt;
				break;
			case 0x02:
			case 0x20:
				if (left < 6)
					return FT_IO_ERROR;
				dev = b[i + 1];
				alen = b[i + 2];
				cnt = ((size_t)b[i + 3] << 8) | b[i + 4];
				if (left < 6 + (size_t)alen)
					return FT_IO_ERROR;
				if (b[i] == 0x20)
					flash_read(b + i + 6, alen, cnt);
				else
				{
					c = find_chip(BUS_SPI, dev);
					chip_read(c, address_of(c, b + i + 6, alen), cnt);
				}
				i += 6 + alen;
				break;
			case 0x04:
				if (left < 2)
					return FT_IO_ERROR;
				i += 2;
				break;
			case 0x09:
				if (left < 4)
					return FT_IO_ERROR;
				c = find_chip(BUS_I2C, b[i + 1]);
				cnt = ((size_t)b[i + 2] << 8) | b[i + 3];
				alen = c->kind == CHIP_CODEC ? 1 : 2;
				if (left < 4 + cnt || cnt < (size_t)alen)
					return FT_IO_ERROR;
				chip_write(c, address_of(c, b + i + 4, alen), b + i + 4 + alen, cnt - alen);
				i += 4 + cnt;
				break;
			case 0x0A:
				if (left < 5)
					return FT_IO_ERROR;
				c = find_chip(BUS_I2C, b[i + 1]);
				alen = b[i + 2];
				cnt = ((size_t)b[i + 3] << 8) | b[i + 4];
				if (left < 5 + (size_t)alen)
					return FT_IO_ERROR;
				chip_read(c, address_of(c, b + i + 5, alen), cnt);
				i += 5 + alen;
				break;
			default:
				return FT_IO_ERROR;
		}
	}
	return FT_OK;
}

uint32_t FT_GetStatus(uint64_t *rx, uint64_t *tx)
{
	if (!is_open)
		return FT_DEVICE_NOT_OPENED;
	*rx = rx_len;
	*tx = 0;
	return FT_OK;
}

uint32_t FT_Read(unsigned char *b, uint64_t n)
{
	size_t k;
	if (!is_open)
		return FT_DEVICE_NOT_OPENED;
	k = n < rx_len ? (size_t)n : rx_len;
	if (k == 0)
		return FT_OK;
	memcpy(b, rxq, k);
	memmove(rxq, rxq + k, rx_len - k);
	rx_len -= k;
	return FT_OK;
}

uint32_t FT_SetBitMode(unsigned char mask, unsigned char enable)
{
	if (!is_open)
		return FT_DEVICE_NOT_OPENED;
	bit_mask = mask;
	bit_mode = enable;
	return FT_OK;
}

uint32_t FT_PurgeRX(void)
{
	if (!is_open)
		return FT_DEVICE_NOT_OPENED;
	rx_len = 0;
	return FT_OK;
}

uint32_t FT_PurgeTX(void)
{
	/* FT_Write hands every byte to the board at once, so nothing waits to be sent. */
	return is_open ? FT_OK : FT_DEVICE_NOT_OPENED;
}
