#!/usr/bin/env python3
"""Makes the test disk images in the folder given (default: ./out), from Debian's tools, never by
mounting:
  photo1.jpg photo2.png photo3.bmp notes.txt  the known files
  PhysicalDrive1.img 16 empty sectors, then the three photos laid one after another (each photo is
                     made a whole number of sectors long), for raw carving
  PhysicalDrive0.img an MBR disk: a FAT16 partition (sector 2048) and an NTFS one after it, holding
                     the known files; notes.txt and photo3.bmp are deleted afterwards
  fat12.img          an MBR disk with a FAT12 partition: photo1.jpg; photo2.png in two pieces (written
                     after deleting a file in front of photo1.jpg); the deleted folder OLD, whose
                     entry comes before that of "New folder", which has OLD's first cluster and two
                     clusters of long-named copies of notes.txt
  fat32.img          an MBR disk with a FAT32 partition (sparse: mtools wants 65525 clusters) of long
                     names: "Camera Roll/Summer holiday.jpg" (photo1.jpg), photo2.png, the deleted
                     "A rather long notes file name.txt" (notes.txt) and the deleted folder "Old"
                     with photo3.bmp
Needs mtools, dosfstools, ntfs-3g and libjpeg-turbo-progs (cjpeg)."""
import os, struct, subprocess, sys, zlib

SECTOR = 512
FAT_START, FAT_SECTORS = 2048, 8192
NTFS_START, NTFS_SECTORS = FAT_START + FAT_SECTORS, 8192


def run(*args, **kw):
    subprocess.run(args, check=True, **kw)


def pixels(w, h, seed):
    return [((x * 7 + seed) % 256, (y * 5 + seed * 3) % 256, ((x ^ y) * 3 + seed) % 256) for y in range(h) for x in range(w)]


def png(w, h):
    rows = b"".join(b"\0" + bytes(c for p in pixels(w, h, 40)[y * w:(y + 1) * w] for c in p) for y in range(h))
    chunk = lambda t, d: struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d))
    body = b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 2, 0, 0, 0)) + chunk(b"IDAT", zlib.compress(rows))
    return body + chunk(b"tEXt", b"c\0" + bytes(-(len(body) + 26) % SECTOR)) + chunk(b"IEND", b"")


def bmp(w, h):
    stride = (w * 3 + 3) & ~3
    px = pixels(w, h, 90)
    body = b"".join(bytes(c for p in px[y * w:(y + 1) * w] for c in reversed(p)).ljust(stride, b"\0") for y in reversed(range(h)))
    start = 54 + (-(54 + len(body)) % SECTOR)
    return b"BM" + struct.pack("<IHHI", start + len(body), 0, 0, start) + struct.pack("<IiiHHIIiiII", 40, w, h, 1, 24, 0, len(body), 2835, 2835, 0, 0) + bytes(start - 54) + body


def jpeg(out, w, h):
    ppm = b"P6 %d %d 255\n" % (w, h) + bytes(c for p in pixels(w, h, 7) for c in p)
    data = subprocess.run(["cjpeg", "-quality", "90"], input=ppm, capture_output=True, check=True).stdout
    pad = -(len(data) + 4) % SECTOR
    return data[:20] + b"\xff\xfe" + struct.pack(">H", pad + 2) + bytes(pad) + data[20:]


def main(out):
    os.makedirs(out, exist_ok=True)
    files = {"photo1.jpg": jpeg(out, 120, 90), "photo2.png": png(100, 60), "photo3.bmp": bmp(64, 48),
             "notes.txt": b"Known text file for the recovery tests.\n" * 40}
    for name, data in files.items():
        with open(os.path.join(out, name), "wb") as f:
            f.write(data)

    with open(os.path.join(out, "PhysicalDrive1.img"), "wb") as f:
        f.write(bytes(16 * SECTOR) + files["photo1.jpg"] + files["photo2.png"] + files["photo3.bmp"])

    fat = os.path.join(out, "fat.part")
    ntfs = os.path.join(out, "ntfs.part")
    for part in (fat, ntfs):
        if os.path.exists(part):
            os.remove(part)
    run("mkfs.fat", "-F", "16", "-s", "1", "-h", str(FAT_START), "-n", "PHOTOS", "-C", fat, str(FAT_SECTORS // 2))
    run("mmd", "-i", fat, "::/DCIM")
    for name in files:
        run("mcopy", "-i", fat, os.path.join(out, name), "::/" + ("DCIM/" if name.endswith(".jpg") else "") + name)
    run("mdel", "-i", fat, "::/notes.txt", "::/photo3.bmp")

    with open(ntfs, "wb") as f:
        f.truncate(NTFS_SECTORS * SECTOR)
    run("mkntfs", "-F", "-Q", "-q", "-s", "512", "-c", "4096", "-p", str(NTFS_START), "-H", "255", "-S", "63", "-L", "DATA", ntfs)
    for name in files:
        run("ntfscp", "-f", ntfs, os.path.join(out, name), name)
    for name in ("notes.txt", "photo3.bmp"):
        delete_ntfs(ntfs, name)

    mbr = bytearray(SECTOR)
    for i, (kind, start, count) in enumerate(((0x06, FAT_START, FAT_SECTORS), (0x07, NTFS_START, NTFS_SECTORS))):
        mbr[0x1BE + 16 * i:0x1CE + 16 * i] = struct.pack("<B3sB3sII", 0, b"\xfe\xff\xff", kind, b"\xfe\xff\xff", start, count)
    mbr[510:512] = b"\x55\xaa"
    with open(os.path.join(out, "PhysicalDrive0.img"), "wb") as f:
        f.write(mbr + bytes((FAT_START - 1) * SECTOR))
        for part in (fat, ntfs):
            with open(part, "rb") as p:
                f.write(p.read())
            os.remove(part)
        f.write(bytes(2048 * SECTOR))

    known = lambda name: os.path.join(out, name)
    copies = [("mcopy", known("notes.txt"), "::/New folder/The notes copied once more, this time as copy number %s.txt" % n) for n in ("one", "two", "three")]
    fat_disk(os.path.join(out, "fat12.img"), 12, 2048, 0x01, [
        ("mcopy", known("notes.txt"), "::/gap.txt"), ("mcopy", known("photo1.jpg"), "::/photo1.jpg"),
        ("mdel", "::/gap.txt"), ("mcopy", known("photo2.png"), "::/photo2.png"),
        ("mmd", "::/OLD"), ("mcopy", known("notes.txt"), "::/after.txt"), ("mdeltree", "::/OLD"), ("mmd", "::/New folder")] + copies)
    fat_disk(os.path.join(out, "fat32.img"), 32, 67584, 0x0C, [
        ("mmd", "::/Camera Roll"), ("mcopy", known("photo1.jpg"), "::/Camera Roll/Summer holiday.jpg"),
        ("mcopy", known("photo2.png"), "::/photo2.png"),
        ("mcopy", known("notes.txt"), "::/A rather long notes file name.txt"),
        ("mmd", "::/Old"), ("mcopy", known("photo3.bmp"), "::/Old/photo3.bmp"),
        ("mdel", "::/A rather long notes file name.txt"), ("mdeltree", "::/Old")])


def fat_disk(path, bits, sectors, kind, commands):
    """An MBR disk whose one partition (at FAT_START, of the given sectors and partition type) is a
    FAT volume of the given bits, filled by the mtools commands given; the file stays sparse."""
    with open(path, "wb") as f:
        f.truncate((FAT_START + sectors) * SECTOR)
        mbr = bytearray(SECTOR)
        mbr[0x1BE:0x1CE] = struct.pack("<B3sB3sII", 0, b"\xfe\xff\xff", kind, b"\xfe\xff\xff", FAT_START, sectors)
        mbr[510:512] = b"\x55\xaa"
        f.write(mbr)
    run("mkfs.fat", "-F", str(bits), "-s", "1", "-h", str(FAT_START), "--offset", str(FAT_START), "-n", "DATA%d" % bits, path, str(sectors // 2),
        stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    for command, *args in commands:
        run(command, "-i", "%s@@%d" % (path, FAT_START * SECTOR), *args)


def delete_ntfs(image, name):
    """Deletes a file as NTFS does at the record: clears the in-use flag of its MFT record."""
    info = subprocess.run(["ntfsinfo", "-F", "/" + name, image], capture_output=True, text=True, check=True).stdout
    inode = int(info.split("Dumping Inode")[1].split()[0])
    with open(image, "r+b") as f:
        boot = f.read(SECTOR)
        bps, spc = struct.unpack_from("<HB", boot, 11)
        mft = struct.unpack_from("<Q", boot, 48)[0] * bps * spc
        per = struct.unpack_from("<b", boot, 64)[0]
        size = 1 << -per if per < 0 else per * bps * spc
        f.seek(mft + inode * size + 22)
        flags = struct.unpack("<H", f.read(2))[0]
        f.seek(mft + inode * size + 22)
        f.write(struct.pack("<H", flags & ~1))


if __name__ == "__main__":
    main(sys.argv[1] if len(sys.argv) > 1 else "out")
