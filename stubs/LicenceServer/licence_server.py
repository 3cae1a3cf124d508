#!/usr/bin/env python3
"""Stand-in for the licence server: the web service az.asmx that
NormeZa.Connection.RemoteLookupService calls at the address of the setting
NtfsRecovery.Settings normeza32_Connection_az (002_App/App.config points it here).
The real server is not rebuilt. This one answers the SOAP 1.1 web method a1 over HTTP
on 127.0.0.1 and refuses every serial: its reply is always the text "invalid".

Usage: python3 stubs/LicenceServer/licence_server.py [PORT]
PORT defaults to 8732; 0 takes a free port. It prints "listening on PORT" when ready.
"""
import base64
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

NS = "http://tempuri.org/"


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/" '
            'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" '
            'xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
            '<soap:Body>' + body + '</soap:Body></soap:Envelope>').encode("utf-8")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        action = self.headers.get("SOAPAction", "").strip('"')
        if action == NS + "a1":
            refused = base64.b64encode(b"invalid").decode("ascii")
            status, body = 200, envelope('<a1Response xmlns="%s"><a1Result>%s</a1Result></a1Response>' % (NS, refused))
        else:
            status, body = 500, envelope('<soap:Fault><faultcode>soap:Client</faultcode>'
                                         '<faultstring>Unknown SOAPAction</faultstring></soap:Fault>')
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        sys.stderr.write("licence server: %s\n" % (format % args))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8732
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("listening on %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
