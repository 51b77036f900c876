#!/usr/bin/env python3
"""Stand-in for the maker's update server.

Serves the folder stubs/server (or the one given) under /_dataservice on 127.0.0.1: a file as it is
(the version information XML), and a request for NAME.zip where NAME is a folder as that folder zipped,
its bytes swapped in adjacent pairs as the server stores its packages (Shuffle.Decode undoes it).
Usage: python3 stubs/server.py PORT [FOLDER]
"""
import http.server
import io
import os
import posixpath
import sys
import urllib.parse
import zipfile

PREFIX = "/_dataservice/"
ROOT = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(__file__), "server"))


def zip_folder(folder):
    buffer = io.BytesIO()
    with zipfile.ZipFile(buffer, "w", zipfile.ZIP_DEFLATED) as package:
        for top, _, files in os.walk(folder):
            for name in sorted(files):
                path = os.path.join(top, name)
                package.write(path, os.path.relpath(path, folder))
    return buffer.getvalue()


def shuffle(data):
    swapped = bytearray(data)
    swapped[0:len(data) - 1:2], swapped[1::2] = data[1::2], data[0:len(data) - 1:2]
    return bytes(swapped)


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = posixpath.normpath(urllib.parse.unquote(urllib.parse.urlsplit(self.path).path))
        if not path.startswith(PREFIX) or ".." in path.split("/"):
            return self.send_error(404)
        local = os.path.join(ROOT, path[len(PREFIX):])
        if os.path.isfile(local):
            with open(local, "rb") as f:
                data = f.read()
        elif local.endswith(".zip") and os.path.isdir(local[:-4]):
            data = shuffle(zip_folder(local[:-4]))
        else:
            return self.send_error(404)
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
