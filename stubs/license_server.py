#!/usr/bin/env python3
"""Stand-in for the online licence service that LicenseHelper.ValidateLicenseOnline calls.

It listens on 127.0.0.1 on the port given as its argument and answers
POST /rest/v1/rpc/validate_license. It always refuses: no key is ever accepted.
Anything else gets 404.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != "/rest/v1/rpc/validate_license":
            self.send_error(404)
            return
        length = int(self.headers.get("Content-Length") or 0)
        try:
            body = json.loads(self.rfile.read(length) or b"{}")
        except ValueError:
            body = {}
        key = body.get("p_license_key") if isinstance(body, dict) else None
        if key:
            message = "Cheia de licență %s nu este valabilă pentru acest calculator (%s)." % (
                key, body.get("p_hardware_id") or "?")
        else:
            message = "Lipsește cheia de licență."
        answer = json.dumps({"valid": False, "expires_at": None, "client_name": None,
                             "error_message": message}, ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)

    def do_GET(self):
        self.send_error(404)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
