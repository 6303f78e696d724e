#!/bin/sh
# Stand-in for the DMR ID user-list server that Download reads (appSettings UsersUrl):
# serves the made-up users.json of this folder over HTTP on 127.0.0.1, port $1 (default 8765),
# with Python's own http.server.
cd "$(dirname "$0")" && exec python3 -m http.server --bind 127.0.0.1 "${1:-8765}"
