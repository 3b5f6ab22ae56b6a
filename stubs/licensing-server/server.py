#!/usr/bin/env python3
"""Stand-in for the KanbanXtreme licensing server: it refuses every request (HTTP 403).
The main program reaches it as its HTTP proxy: http_proxy=http://127.0.0.1:PORT (default 8765)."""
import http.server
import sys


class Refuse(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_error(403, "Licence refused")


http.server.HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Refuse).serve_forever()
