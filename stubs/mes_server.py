# Stand-in for the MES server: takes JSON POSTs on any path, keeps them by path in memory,
# and answers each with the path, how many posts that path now holds and the post's guid.
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

posts = {}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        post = json.loads(self.rfile.read(int(self.headers["Content-Length"])))
        posts.setdefault(self.path, []).append(post)
        reply = json.dumps({"path": self.path, "count": len(posts[self.path]), "guid": post.get("guid")}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
