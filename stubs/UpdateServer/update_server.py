#!/usr/bin/env python3
"""Stand-in for the update server, which is not part of this project.

Publishes one package file: GET /update.json answers the update information (the fields of
UpdateInfo, with the MD5 and size of the file as it was at start), and the file's folder is served
over HTTP on 127.0.0.1, so DownloadLocation points back at this server.

Usage: update_server.py PACKAGE VERSION CHANGELOG PORT
"""
import datetime
import functools
import hashlib
import http.server
import json
import os
import sys


def update_info(package, version, change_log, port):
    with open(package, "rb") as f:
        content = f.read()
    name = os.path.basename(package)
    return {
        "Version": version,
        "DownloadLocation": "http://127.0.0.1:%d/%s" % (port, name),
        "CheckSumMd5": hashlib.md5(content).hexdigest(),
        "SizeInBytes": len(content),
        "TimeStamp": datetime.datetime.fromtimestamp(os.path.getmtime(package)).isoformat(timespec="seconds"),
        "ChangeLog": change_log,
        "IsCompressed": name.lower().endswith(".zip"),
        "LocalDialFiles": [],
    }


class Handler(http.server.SimpleHTTPRequestHandler):
    info = b""

    def do_GET(self):
        if self.path != "/update.json":
            return super().do_GET()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(self.info)))
        self.end_headers()
        self.wfile.write(self.info)


def main():
    package, version, change_log, port = sys.argv[1], sys.argv[2], sys.argv[3], int(sys.argv[4])
    Handler.info = json.dumps(update_info(package, version, change_log, port), indent=2).encode()
    handler = functools.partial(Handler, directory=os.path.dirname(os.path.abspath(package)))
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), handler)
    print("Update information at http://127.0.0.1:%d/update.json" % port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
