#!/usr/bin/env python3
"""Stand-in for the outside web hosts the program names, reached through the http_proxy setting:
- the ffmpeg download server (www.download-server.example: ffmpeg.zip and the md5 of its ffmpeg),
- the project's update site (Global.Url, www.streamcaster.example: /version, /version?beta=1),
- the Twitch API (api.twitch.tv/kraken: oauth2/token, channel, streams/<name>),
- the Gamers-Live login (www.gamers-live.net/account/login/auth/peltarix/).
It is an HTTP proxy on 127.0.0.1: absolute-URI requests for http, CONNECT for https, which it
terminates with a self-signed certificate made with openssl (kept in --cert-dir; add it to Mono's
store with `cert-sync --user <cert-dir>/cert.pem`). Requests sent to it directly (not as a proxy)
change its state: GET /set?viewers=N (negative = offline), /set?newest=V, /set?newest_beta=V.
Python 3 standard library only."""
import argparse, hashlib, io, json, os, secrets, ssl, subprocess, sys, threading, zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
TLS_HOSTS = ["api.twitch.tv", "www.gamers-live.net", "www.download-server.example"]
HOSTS = TLS_HOSTS + ["www.streamcaster.example"]

p = argparse.ArgumentParser(description="stand-in for the program's outside web hosts (an HTTP proxy)")
p.add_argument("--port", type=int, default=3128)
p.add_argument("--ffmpeg", default=os.path.join(HERE, "ffmpeg"), help="file served as ffmpeg/bin/ffmpeg.exe in ffmpeg.zip")
p.add_argument("--newest", default="1.1.0.0", help="newest release on the update site")
p.add_argument("--newest-beta", default=None, help="newest test build (default: --newest)")
p.add_argument("--twitch-code", default="code1", help="authorization code the Twitch stand-in accepts")
p.add_argument("--twitch-channel", default="tester", help="channel that code belongs to")
p.add_argument("--viewers", type=int, default=-1, help="viewers of that channel's stream; negative = offline")
p.add_argument("--gl-email", default="tester@example.com", help="Gamers-Live account e-mail")
p.add_argument("--gl-password", default="secret", help="Gamers-Live account password")
p.add_argument("--cert-dir", default=os.path.join(os.path.expanduser("~"), ".cache", "webhosts"))
p.add_argument("--make-cert", action="store_true", help="only make the certificate (if missing), print its path and exit")
args = p.parse_args()

cert, key = os.path.join(args.cert_dir, "cert.pem"), os.path.join(args.cert_dir, "key.pem")
# A certificate made before a host joined TLS_HOSTS is made again, under a name of its own (cert-sync
# keeps one certificate a name).
names = subprocess.run(["openssl", "x509", "-in", cert, "-noout", "-ext", "subjectAltName"],
                       capture_output=True, text=True).stdout if os.path.exists(cert) else ""
if any("DNS:" + h not in names for h in TLS_HOSTS):
    os.makedirs(args.cert_dir, exist_ok=True)
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650", "-keyout", key,
                    "-out", cert, "-subj", "/CN=webhosts stand-in " + secrets.token_hex(4),
                    "-addext", "subjectAltName=" + ",".join("DNS:" + h for h in TLS_HOSTS)],
                   check=True, stderr=subprocess.DEVNULL)
if args.make_cert:
    print(cert)
    sys.exit(0)

tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.load_cert_chain(cert, key)

# ffmpeg.zip holding the ffmpeg stand-in where Global.FFmpeg points (.\ffmpeg\bin\ffmpeg.exe)
with open(args.ffmpeg, "rb") as f:
    ffmpeg = f.read()
buf = io.BytesIO()
with zipfile.ZipFile(buf, "w", zipfile.ZIP_DEFLATED) as z:
    entry = zipfile.ZipInfo("ffmpeg/bin/ffmpeg.exe", (2020, 1, 1, 0, 0, 0))
    entry.external_attr = 0o100755 << 16
    entry.create_system = 3
    z.writestr(entry, ffmpeg, zipfile.ZIP_DEFLATED)
ffmpeg_zip, ffmpeg_md5 = buf.getvalue(), hashlib.md5(ffmpeg).hexdigest()

state = {"newest": args.newest, "newest_beta": args.newest_beta, "viewers": args.viewers}
lock = threading.Lock()
twitch_key = "live_" + secrets.token_hex(12)
gl_key = secrets.token_hex(10)
tokens = {}  # access token -> channel


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    tunnel = None  # host of the CONNECT tunnel this connection carries

    def log_message(self, fmt, *a):
        sys.stderr.write("webhosts: " + (fmt % a) + "\n")

    def answer(self, status, body, ctype="text/plain"):
        if isinstance(body, (dict, list)):
            body, ctype = json.dumps(body), "application/json"
        data = body.encode() if isinstance(body, str) else body
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(data)

    def do_CONNECT(self):
        host, _, port = self.path.rpartition(":")
        if host not in TLS_HOSTS or port != "443":
            return self.answer(502, "no stand-in for " + self.path)
        self.send_response(200, "Connection established")
        self.end_headers()
        self.wfile.flush()
        self.connection = tls.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb", 0)
        self.tunnel = host
        self.close_connection = False

    def do_GET(self):
        self.route()

    do_POST = do_HEAD = do_GET

    def route(self):
        if self.tunnel:
            host, url = self.tunnel, urlsplit(self.path)
        elif self.path.startswith("http://"):
            url = urlsplit(self.path)
            host = url.hostname or ""
        else:
            return self.control(urlsplit(self.path))
        length = int(self.headers.get("Content-Length") or 0)
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode(), keep_blank_values=True).items()}
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        path, m = url.path, self.command
        if host == "www.download-server.example" and path == "/downloads/ffmpeg/bin/ffmpeg.zip" and m in ("GET", "HEAD"):
            return self.answer(200, ffmpeg_zip, "application/zip")
        if host == "www.download-server.example" and path == "/downloads/ffmpeg/bin/md5" and m == "GET":
            return self.answer(200, ffmpeg_md5)
        if host == "www.streamcaster.example" and path == "/version" and m == "GET":
            with lock:
                beta = query.get("beta") == "1" and state["newest_beta"]
                return self.answer(200, beta or state["newest"])
        if host == "api.twitch.tv" and path == "/kraken/oauth2/token" and m == "POST":
            if form.get("grant_type") != "authorization_code" or form.get("code") != args.twitch_code:
                return self.answer(400, {"error": "Bad Request", "status": 400, "message": "Invalid authorization code"})
            token = secrets.token_hex(15)
            with lock:
                tokens[token] = args.twitch_channel
            return self.answer(200, {"access_token": token, "scope": ["channel_read"]})
        if host == "api.twitch.tv" and path == "/kraken/channel" and m == "GET":
            auth = self.headers.get("Authorization", "")
            with lock:
                channel = tokens.get(auth[6:]) if auth.startswith("OAuth ") else None
            if channel is None:
                return self.answer(401, {"error": "Unauthorized", "status": 401, "message": "Token invalid or missing required scope"})
            return self.answer(200, {"name": channel, "display_name": channel, "stream_key": twitch_key})
        if host == "api.twitch.tv" and path.startswith("/kraken/streams/") and m == "GET":
            name = path[len("/kraken/streams/"):]
            if name != args.twitch_channel:
                return self.answer(404, {"error": "Not Found", "status": 404, "message": "Channel '%s' does not exist" % name})
            with lock:
                viewers = state["viewers"]
            return self.answer(200, {"stream": None if viewers < 0 else {"channel": {"name": name}, "viewers": viewers}})
        if host == "www.gamers-live.net" and path == "/account/login/auth/peltarix/" and m == "POST":
            ok = form.get("email") == args.gl_email and form.get("password") == args.gl_password
            return self.answer(200, gl_key if ok else "FAIL")
        return self.answer(404 if host in HOSTS else 502, "no stand-in for " + self.path)

    def control(self, url):
        if url.path != "/set":
            return self.answer(404, "unknown")
        with lock:
            for k, v in parse_qs(url.query).items():
                if k in state:
                    state[k] = int(v[0]) if k == "viewers" else v[0]
            return self.answer(200, state)


server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
server.daemon_threads = True
print("webhosts: proxy on 127.0.0.1:%d; cert %s; twitch code %s -> channel %s (key %s); gamers-live %s / %s -> key %s"
      % (server.server_address[1], cert, args.twitch_code, args.twitch_channel, twitch_key, args.gl_email, args.gl_password, gl_key),
      flush=True)
server.serve_forever()
