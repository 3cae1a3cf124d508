#!/usr/bin/env python3
"""Writes the placeholder art and the .resx files of 001_PellaVan/src.

The product's art is missing, so every image is a blank placeholder: blank.png (beside this
script) and blank.ico. The ImageList streams that the wizards read (ListImage.ImageStream and
imageList1.ImageStream) are built here as the value that BinaryFormatter writes for a
System.Windows.Forms.ImageListStreamer: its one member, Data, holds "MSFt" and then, run-length
encoded as (count, byte) pairs, an "IL" header and a 24-bit BMP of the images side by side.
Run it again after changing the lists below: python3 make_resources.py
"""
import base64
import os
import struct
import zlib

HERE = os.path.dirname(os.path.abspath(__file__))
SRC = os.path.dirname(HERE)
WINFORMS = "System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
DRAWING = "System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
BLANK = (0xF4, 0xF4, 0xF4)


def png(width, height, rgb):
    row = b"\x00" + bytes(rgb) * width
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xFFFFFFFF)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(row * height)) + chunk(b"IEND", b""))


def bmp_pixels(width, height, rgb):
    stride = (width * 3 + 3) & ~3
    row = bytes([rgb[2], rgb[1], rgb[0]]) * width + b"\x00" * (stride - width * 3)
    return row * height, stride


def bmp(width, height, rgb):
    # As an image list writes it: the file size field counts the two headers only, and the
    # reader adds biSizeImage to find where the bitmap ends.
    pixels, _ = bmp_pixels(width, height, rgb)
    info = struct.pack("<IiiHHIIiiII", 40, width, height, 1, 24, 0, len(pixels), 2835, 2835, 0, 0)
    return struct.pack("<2sIHHI", b"BM", 14 + 40, 0, 0, 54) + info + pixels


def ico(size, rgb):
    # One 32-bit image: BITMAPINFOHEADER of twice the height, BGRA pixels, then the AND mask.
    pixels = bytes([rgb[2], rgb[1], rgb[0], 255]) * size * size
    mask = b"\x00" * (((size + 31) // 32) * 4 * size)
    image = struct.pack("<IiiHHIIiiII", 40, size, size * 2, 1, 32, 0, len(pixels) + len(mask), 0, 0, 0, 0) + pixels + mask
    return struct.pack("<HHH", 0, 1, 1) + struct.pack("<BBBBHHII", size, size, 0, 0, 1, 32, len(image), 22) + image


def rle(data):
    out = bytearray()
    i = 0
    while i < len(data):
        value, count = data[i], 1
        while i + count < len(data) and data[i + count] == value and count < 255:
            count += 1
        out += bytes([count, value])
        i += count
    return bytes(out)


def image_stream(count, size=16):
    header = struct.pack("<2sHHHHHHIH4h", b"IL", 0x101, count, count, count, size, size, 0xFFFFFFFF, 0x18, -1, -1, -1, -1)
    return b"MSFt" + rle(header + bmp(size * count, size, BLANK))


def binary_formatter(type_name, assembly, member, data):
    def string(s):
        b = s.encode("utf-8")
        n, prefix = len(b), bytearray()
        while True:
            prefix.append((n & 0x7F) | (0x80 if n > 0x7F else 0))
            n >>= 7
            if not n:
                return bytes(prefix) + b
    out = struct.pack("<BiiII", 0, 1, -1, 1, 0)
    out += struct.pack("<Bi", 12, 2) + string(assembly)
    out += struct.pack("<Bi", 5, 1) + string(type_name) + struct.pack("<i", 1) + string(member)
    out += struct.pack("<BB", 7, 2) + struct.pack("<i", 2)
    out += struct.pack("<Bi", 9, 3)
    out += struct.pack("<BiiB", 15, 3, len(data), 2) + data
    return out + b"\x0b"


HEAD = """<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype">
    <value>text/microsoft-resx</value>
  </resheader>
  <resheader name="version">
    <value>2.0</value>
  </resheader>
  <resheader name="reader">
    <value>System.Resources.ResXResourceReader, {0}</value>
  </resheader>
  <resheader name="writer">
    <value>System.Resources.ResXResourceWriter, {0}</value>
  </resheader>
  <assembly alias="System.Windows.Forms" name="{0}" />
""".format(WINFORMS)


def resx(path, entries):
    body = ""
    for name, kind, value in entries:
        if kind == "stream":
            blob = base64.b64encode(binary_formatter("System.Windows.Forms.ImageListStreamer", WINFORMS, "Data", image_stream(value))).decode()
            lines = "\n".join("        " + blob[i:i + 80] for i in range(0, len(blob), 80))
            body += ('  <data name="{0}" mimetype="application/x-microsoft.net.object.binary.base64">\n'
                     "    <value>\n{1}\n</value>\n  </data>\n").format(name, lines)
        else:
            cls = "System.Drawing.Icon" if value.endswith(".ico") else "System.Drawing.Bitmap"
            body += ('  <data name="{0}" type="System.Resources.ResXFileRef, System.Windows.Forms">\n'
                     "    <value>{1};{2}, {3}</value>\n  </data>\n").format(name, value, cls, DRAWING)
    with open(path, "w", newline="\r\n") as f:
        f.write(HEAD + body + "</root>\n")


def main():
    with open(os.path.join(HERE, "blank.png"), "wb") as f:
        f.write(png(16, 16, BLANK))
    with open(os.path.join(HERE, "blank.ico"), "wb") as f:
        f.write(ico(16, BLANK))
    art = ["save_fine_page", "Panel_Background", "pictureBox_Step3_Image", "FileToPartiton", "FileToDrive",
           "button_Cancel_Image", "Task_Complete_Close", "button_Back_BackgroundImage", "button_Next_Image",
           "button_Back_Image", "Help_Icon"]
    resx(os.path.join(HERE, "Resources.resx"), [(name, "file", "blank.png") for name in art])
    png_ref, ico_ref = "Properties/blank.png", "Properties/blank.ico"
    lists = [("ListImage.ImageStream", "stream", 3), ("imageList1.ImageStream", "stream", 3)]
    resx(os.path.join(SRC, "ParentWizard.resx"), lists + [("$this.Icon", "file", ico_ref)])
    resx(os.path.join(SRC, "File.resx"), lists)
    resx(os.path.join(SRC, "DemoNotification.resx"), [
        ("vistaButton1.BackImage", "file", png_ref), ("_buttonCancel.BackImage", "file", png_ref),
        ("_vistaButton1.BackImage", "file", png_ref), ("$this.BackgroundImage", "file", png_ref),
        ("$this.Icon", "file", ico_ref)])
    resx(os.path.join(SRC, "DriveDeadReport.resx"), [
        ("pictureBox13.Image", "file", png_ref), ("$this.BackgroundImage", "file", png_ref),
        ("$this.Icon", "file", ico_ref)])


if __name__ == "__main__":
    main()
