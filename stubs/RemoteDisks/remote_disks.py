#!/usr/bin/env python3
"""Stand-in for the program on another machine that serves that machine's drives to the main
window's "Connect to Machine..." (FileSystemStructs.RemoteSession, read by
NtfsRecovery.RemoteDiskSource and FileModes.SocketDiskSource). That program is not in this project
and is not rebuilt. This one serves the disk images PhysicalDrive0.img, PhysicalDrive1.img, ... of a
folder, as the disk stand-in (stubs/kernel32.c) does, over TCP on 127.0.0.1. Requests are lines:
  DRIVES                 -> a line "PhysicalDriveN sectors serial model" for each image, then an
                            empty line (serial and model made as stubs/kernel32.c makes them)
  READ name sector count -> a line with the number of bytes read (0 when none), then those bytes
Any other line ends the connection.

Usage: python3 stubs/RemoteDisks/remote_disks.py [PORT] [FOLDER]
PORT defaults to 8733; 0 takes a free port. FOLDER defaults to $STUB_DRIVES, else ".".
It prints "listening on PORT" when ready.
"""
import os
import re
import socketserver
import sys

SECTOR = 512
FOLDER = "."


def image(name):
    return os.path.join(FOLDER, name + ".img")


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        for line in self.rfile:
            words = line.decode("ascii", "replace").split()
            if words == ["DRIVES"]:
                n = 0
                while os.path.exists(image("PhysicalDrive%d" % n)):
                    sectors = os.path.getsize(image("PhysicalDrive%d" % n)) // SECTOR
                    self.wfile.write(b"PhysicalDrive%d %d STUB%08X STUB DISK %d\n" % (n, sectors, sectors, n))
                    n += 1
                self.wfile.write(b"\n")
            elif len(words) == 4 and words[0] == "READ" and re.fullmatch(r"PhysicalDrive\d+", words[1]):
                data = b""
                if os.path.exists(image(words[1])):
                    with open(image(words[1]), "rb") as f:
                        f.seek(int(words[2]) * SECTOR)
                        data = f.read(int(words[3]) * SECTOR)
                self.wfile.write(b"%d\n" % len(data) + data)
            else:
                return
            self.wfile.flush()


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    global FOLDER
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8733
    FOLDER = sys.argv[2] if len(sys.argv) > 2 else os.environ.get("STUB_DRIVES", ".")
    server = Server(("127.0.0.1", port), Handler)
    print("listening on %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
