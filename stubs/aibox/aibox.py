#!/usr/bin/python3
"""AI BOX stand-in: a plain replacement for the SECURE AI BOX camera box that the viewer watches.

It is not the device. It serves, on this machine, the parts of the box that the viewer uses:
the HTTPS API with Digest authentication (system info, cameras, snapshots, arm state, relay,
alarm inputs, event search, merged clips), RTSP streams of moving test pictures (GStreamer),
and it pushes action events to the viewer's HTTP listener when told to.

  /usr/bin/python3 stubs/aibox/aibox.py serve [--user admin --password admin123 --model SE-AIBOX-08 ...]
  /usr/bin/python3 stubs/aibox/aibox.py event --ch 1 [--name 侵入検知] [--viewer 127.0.0.1]
  /usr/bin/python3 stubs/aibox/aibox.py alarmin --id 1 --state on|off
  /usr/bin/python3 stubs/aibox/aibox.py relay --state on|off

The commands other than serve talk to the running stand-in on its control port (127.0.0.1 only).
"""
import argparse
import hashlib
import json
import os
import re
import secrets
import ssl
import subprocess
import sys
import tempfile
import threading
import time
import urllib.parse
import urllib.request
import uuid
from datetime import datetime, timedelta, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

import gi

gi.require_version("Gst", "1.0")
gi.require_version("GstRtspServer", "1.0")
from gi.repository import GLib, Gst, GstRtspServer  # noqa: E402

CHANNELS = 8
WIDTH, HEIGHT, FPS = 320, 240, 5
PATTERNS = ["smpte", "ball", "snow", "checkers-8", "circular", "zone-plate", "bar", "pinwheel"]
GMT9 = timezone(timedelta(hours=9))
REALM = "SECURE AI BOX"


def test_source(ch):
    return (f"videotestsrc pattern={PATTERNS[ch - 1]} horizontal-speed={ch} is-live=true "
            f"! video/x-raw,width={WIDTH},height={HEIGHT},framerate={FPS}/1,format=I420 ! jpegenc")


class Box:
    def __init__(self, args):
        self.args = args
        self.started = time.time()
        self.lock = threading.Lock()
        self.disabled = {int(c) for c in args.disabled_channels.split(",") if c.strip()}
        self.arm = ["disarm"] * CHANNELS
        self.relay = "0"
        self.alarmin = ["0"] * 4
        self.events = []          # 送信したアクションイベント
        self.tasks = {}           # task_id -> {"status", "result"}
        self.nonces = set()
        self.workdir = tempfile.mkdtemp(prefix="aibox_")
        self.snapshot_sinks = {}

    # ---- test pictures -------------------------------------------------------------------
    def start_pictures(self):
        for ch in range(1, CHANNELS + 1):
            pipe = Gst.parse_launch(test_source(ch) + " ! appsink name=sink max-buffers=1 drop=true sync=false")
            pipe.set_state(Gst.State.PLAYING)
            self.snapshot_sinks[ch] = (pipe, pipe.get_by_name("sink"))

    def current_jpeg(self, ch):
        sample = self.snapshot_sinks[ch][1].get_property("last-sample")
        if sample is None:
            return None
        buf = sample.get_buffer()
        ok, info = buf.map(Gst.MapFlags.READ)
        try:
            return bytes(info.data)
        finally:
            buf.unmap(info)

    def start_rtsp(self):
        server = GstRtspServer.RTSPServer()
        server.set_address("0.0.0.0")
        server.set_service(str(self.args.rtsp_port))
        mounts = server.get_mount_points()
        auth = GstRtspServer.RTSPAuth()
        token = GstRtspServer.RTSPToken()
        token.set_string(GstRtspServer.RTSP_TOKEN_MEDIA_FACTORY_ROLE, "user")
        auth.add_basic(GstRtspServer.RTSPAuth.make_basic(self.args.user, self.args.password), token)
        server.set_auth(auth)
        for ch in range(1, CHANNELS + 1):
            factory = GstRtspServer.RTSPMediaFactory()
            factory.set_launch(f"( {test_source(ch)} ! rtpjpegpay name=pay0 pt=26 )")
            factory.set_shared(True)
            factory.add_role_from_structure(Gst.Structure.from_string(
                "user, media.factory.access=(boolean)true, media.factory.construct=(boolean)true")[0])
            mounts.add_factory(f"/live/ch{ch}", factory)
        server.attach(None)

    # ---- recorder ------------------------------------------------------------------------
    def new_task(self, status="processing", result=None):
        task_id = uuid.uuid4().hex
        with self.lock:
            self.tasks[task_id] = {"status": status, "result": result}
        return task_id

    def search_event(self, ch, prev_ts):
        with self.lock:
            found = [e for e in self.events if e["ch"] == ch and e["ts_us"] < prev_ts]
        if not found:
            return self.new_task("error")
        ev = max(found, key=lambda e: e["ts_us"])
        data = {k: ev[k] for k in ("id", "event_name", "event_type_key", "ch", "ts_us",
                                   "video_pre_ts_ms", "video_post_ts_ms")}
        return self.new_task("success", {"data": data})

    def merge_video(self, ch, sts_us, ets_us):
        task_id = self.new_task()
        name = f"ch{ch}_{sts_us}_{ets_us}.mp4"
        seconds = max((ets_us - sts_us) / 1_000_000, 1.0)

        def run():
            cmd = ["ffmpeg", "-nostdin", "-loglevel", "error", "-y", "-f", "lavfi",
                   "-i", f"testsrc2=size={WIDTH}x{HEIGHT}:rate={FPS}", "-t", f"{seconds:.3f}",
                   "-vf", f"hue=h={(ch - 1) * 45}", "-c:v", "libx264", "-pix_fmt", "yuv420p",
                   os.path.join(self.workdir, name)]
            ok = subprocess.run(cmd).returncode == 0
            with self.lock:
                self.tasks[task_id] = {"status": "success", "result": {"data": name}} if ok \
                    else {"status": "error", "result": None}

        threading.Thread(target=run, daemon=True).start()
        return task_id

    # ---- action events -------------------------------------------------------------------
    def send_event(self, ch, name, viewer):
        jpeg = self.current_jpeg(ch)
        now = time.time()
        ts_us = int(now * 1_000_000)
        ev = {"id": str(len(self.events) + 1), "event_name": name, "event_type_key": "intrusion",
              "ch": str(ch), "ts_us": ts_us, "jpeg": jpeg,
              "video_pre_ts_ms": ts_us // 1000 - 5000, "video_post_ts_ms": ts_us // 1000 + 5000}
        with self.lock:
            self.events.append(ev)
        info = {"MAC": self.args.mac, "ch": str(ch), "ch_name": self.camera_name(ch), "event_name": name,
                "date_time": datetime.fromtimestamp(now, GMT9).strftime("%Y/%m/%d %H:%M:%S"),
                "timestamp": str(ts_us)}
        boundary = "aibox" + secrets.token_hex(8)
        body = (f"--{boundary}\r\nContent-Disposition: form-data; name=\"info\"\r\n"
                f"Content-Type: application/json\r\n\r\n{json.dumps(info, ensure_ascii=False)}\r\n").encode()
        if jpeg:
            body += (f"--{boundary}\r\nContent-Disposition: form-data; name=\"snapshots[]\"; "
                     f"filename=\"{ts_us}.jpg\"\r\nContent-Type: image/jpeg\r\n\r\n").encode() + jpeg + b"\r\n"
        body += f"--{boundary}--\r\n".encode()
        req = urllib.request.Request(f"http://{viewer}:80/Temporary_Listen_Addresses/", data=body, method="POST",
                                     headers={"aibox": self.args.mac,
                                              "Content-Type": f"multipart/form-data; boundary={boundary}"})
        try:
            with urllib.request.urlopen(req, timeout=10) as res:
                return res.status
        except urllib.error.HTTPError as e:
            return e.code

    def camera_name(self, ch):
        return f"カメラ{ch}"

    # ---- digest authentication -----------------------------------------------------------
    def challenge(self):
        nonce = secrets.token_hex(16)
        with self.lock:
            self.nonces.add(nonce)
        return f'Digest realm="{REALM}", qop="auth", nonce="{nonce}", algorithm=MD5'

    def authorized(self, method, header):
        if not header or not header.startswith("Digest "):
            return False
        p = {k: a or b for k, a, b in re.findall(r'(\w+)=(?:"([^"]*)"|([^\s,]*))', header[7:])}
        if p.get("username") != self.args.user or p.get("nonce") not in self.nonces:
            return False
        md5 = lambda s: hashlib.md5(s.encode()).hexdigest()  # noqa: E731
        ha1 = md5(f"{self.args.user}:{p.get('realm', '')}:{self.args.password}")
        ha2 = md5(f"{method}:{p.get('uri', '')}")
        if p.get("qop"):
            expect = md5(f"{ha1}:{p['nonce']}:{p.get('nc', '')}:{p.get('cnonce', '')}:{p['qop']}:{ha2}")
        else:
            expect = md5(f"{ha1}:{p['nonce']}:{ha2}")
        return p.get("response") == expect


def api_handler(box):
    class Handler(BaseHTTPRequestHandler):
        protocol_version = "HTTP/1.1"

        def log_message(self, fmt, *a):
            sys.stderr.write("[aibox] %s %s\n" % (self.address_string(), fmt % a))

        def send(self, code, body=b"", ctype="application/json", headers=None):
            if not isinstance(body, bytes):
                body = json.dumps(body, ensure_ascii=False, separators=(",", ":")).encode()
            self.send_response(code)
            self.send_header("Content-Type", ctype)
            self.send_header("Content-Length", str(len(body)))
            for k, v in (headers or {}).items():
                self.send_header(k, v)
            self.end_headers()
            self.wfile.write(body)

        def body(self):
            n = int(self.headers.get("Content-Length") or 0)
            return self.rfile.read(n) if n else b""

        def route(self, method):
            url = urllib.parse.urlsplit(self.path)
            q = dict(urllib.parse.parse_qsl(url.query))
            data = self.body()
            if url.path.startswith("/snapshots/") and method == "GET":
                m = re.fullmatch(r"/snapshots/ch(\d)_\d+\.jpg", url.path)
                jpeg = box.current_jpeg(int(m.group(1))) if m and 1 <= int(m.group(1)) <= CHANNELS else None
                return self.send(200, jpeg, "image/jpeg") if jpeg else self.send(404, {"error": "not found"})
            if not url.path.startswith("/api/"):
                return self.send(404, {"error": "not found"})
            if box.args.digest and not box.authorized(method, self.headers.get("Authorization")):
                return self.send(401, {"error": "unauthorized"}, headers={"WWW-Authenticate": box.challenge()})
            return self.api(method, url.path, q, data)

        def api(self, method, path, q, data):
            if path == "/api/system/info/" and method == "GET":
                return self.send(200, {"swver": "stub-1.0", "uptime": str(int(time.time() - box.started)),
                                       "model": box.args.model, "num_ch": "4" if box.args.model[9:11] == "04" else "8",
                                       "mac": box.args.mac})
            if path == "/api/source/videos/" and method == "GET":
                host = self.headers.get("Host", "127.0.0.1").rsplit(":", 1)[0]
                return self.send(200, [{"no": str(ch), "name": box.camera_name(ch),
                                        "url": f"rtsp://{host}:{box.args.rtsp_port}/live/ch{ch}",
                                        "auth_required": "0", "username": "", "password": "", "transport": "tcp",
                                        "over_port": "", "speaker": "0", "buffering_ms": "0", "format": "mjpeg",
                                        "apps": [], "state": "" if ch in box.disabled else "running"}
                                       for ch in range(1, CHANNELS + 1)])
            if path == "/api/snapshot/image_list/" and method == "GET":
                stamp = int(time.time())
                return self.send(200, ["null" if ch in box.disabled else f"ch{ch}_{stamp}.jpg"
                                       for ch in range(1, CHANNELS + 1)])
            if path == "/api/apps/system/disarm/status/":
                if method == "PUT":
                    try:
                        req = json.loads(data)
                        ch, status = int(req["target"]), req["status"]
                        if not (1 <= ch <= CHANNELS and status in ("arm", "disarm")):
                            raise ValueError
                    except (ValueError, KeyError, TypeError):
                        return self.send(400, {"error": "bad request", "error_detail": "target/status"})
                    with box.lock:
                        box.arm[ch - 1] = status
                with box.lock:
                    master = "arm" if "arm" in box.arm else "disarm"
                    return self.send(200, {"channels": list(box.arm), "system": master, "master": master})
            if path == "/api/apps/system/relay/" and method == "GET":
                return self.send(200, [box.relay])
            m = re.fullmatch(r"/api/apps/system/relay/(\d+)/", path)
            if m and method == "PUT":
                if m.group(1) != "1" or q.get("state") not in ("on", "off"):
                    return self.send(400, {"error": "bad request", "error_detail": "id/state"})
                box.relay = "1" if q["state"] == "on" else "0"
                return self.send(200, {"result": "ok"})
            if path == "/api/apps/system/alarmin/" and method == "GET":
                return self.send(200, [{"uuid": f"alarmin-{i + 1}", "state": box.alarmin[i], "normal_state": "0",
                                        "name": f"IN{i + 1}"} for i in range(4)])
            if path == "/api/snapshot/jpeg/" and method == "GET":
                with box.lock:
                    ev = next((e for e in box.events if e["ch"] == q.get("ch") and str(e["ts_us"]) == q.get("timestamp_us")), None)
                return self.send(200, ev["jpeg"], "image/jpeg") if ev and ev["jpeg"] else self.send(404, {"error": "not found"})
            try:
                if path == "/api/rec/search/events/" and method == "GET":
                    return self.send(200, {"task_id": box.search_event(q["ch"], int(q["prev_ts"]))})
                if path == "/api/rec/merged-video/" and method == "GET":
                    ch = int(q["ch"])
                    if not 1 <= ch <= CHANNELS:
                        raise ValueError
                    return self.send(200, {"task_id": box.merge_video(ch, int(q["sts_us"]), int(q["ets_us"]))})
            except (KeyError, ValueError):
                return self.send(200, {"error": "bad request", "error_detail": "parameters"})
            m = re.fullmatch(r"/api/rec/task/(\w+)/", path)
            if m and method == "GET":
                with box.lock:
                    task = box.tasks.get(m.group(1))
                return self.send(200, task) if task else self.send(404, {"error": "no task"})
            m = re.fullmatch(r"/api/rec/file/data/([\w.]+)", path)
            if m and method == "GET":
                file = os.path.join(box.workdir, m.group(1))
                if os.path.isfile(file):
                    with open(file, "rb") as f:
                        return self.send(200, f.read(), "video/mp4")
            return self.send(404, {"error": "not found"})

        def do_GET(self):
            self.route("GET")

        def do_PUT(self):
            self.route("PUT")

    return Handler


def control_handler(box):
    class Handler(BaseHTTPRequestHandler):
        def log_message(self, fmt, *a):
            pass

        def do_POST(self):
            url = urllib.parse.urlsplit(self.path)
            q = dict(urllib.parse.parse_qsl(url.query))
            try:
                if url.path == "/event":
                    result = box.send_event(int(q["ch"]), q.get("name", "侵入検知"), q.get("viewer", "127.0.0.1"))
                elif url.path == "/alarmin":
                    box.alarmin[int(q["id"]) - 1] = "1" if q["state"] == "on" else "0"
                    result = "ok"
                elif url.path == "/relay":
                    box.relay = "1" if q["state"] == "on" else "0"
                    result = "ok"
                else:
                    raise KeyError(url.path)
                code, text = 200, f"{result}\n"
            except Exception as e:  # noqa: BLE001
                code, text = 400, f"error: {e}\n"
            self.send_response(code)
            self.send_header("Content-Length", str(len(text.encode())))
            self.end_headers()
            self.wfile.write(text.encode())

    return Handler


def serve(args):
    Gst.init(None)
    box = Box(args)
    box.start_pictures()
    box.start_rtsp()
    cert, key = os.path.join(box.workdir, "cert.pem"), os.path.join(box.workdir, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", cert,
                    "-days", "30", "-subj", "/CN=aibox"], check=True, capture_output=True)
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.load_cert_chain(cert, key)
    api = ThreadingHTTPServer(("0.0.0.0", args.port), api_handler(box))
    if args.https:
        api.socket = ctx.wrap_socket(api.socket, server_side=True)
    control = ThreadingHTTPServer(("127.0.0.1", args.control_port), control_handler(box))
    threading.Thread(target=api.serve_forever, daemon=True).start()
    threading.Thread(target=control.serve_forever, daemon=True).start()
    print(f"AI BOX stand-in: {'https' if args.https else 'http'}://0.0.0.0:{args.port} "
          f"rtsp://0.0.0.0:{args.rtsp_port}/live/ch1-{CHANNELS} model={args.model} mac={args.mac}", flush=True)
    try:
        GLib.MainLoop().run()
    except KeyboardInterrupt:
        pass


def command(args, path, **q):
    url = f"http://127.0.0.1:{args.control_port}/{path}?" + urllib.parse.urlencode(q)
    try:
        with urllib.request.urlopen(urllib.request.Request(url, method="POST"), timeout=30) as res:
            print(res.read().decode().strip())
    except urllib.error.HTTPError as e:
        print(e.read().decode().strip(), file=sys.stderr)
        sys.exit(1)


def main():
    ap = argparse.ArgumentParser(description="AI BOX stand-in")
    ap.add_argument("--control-port", type=int, default=8480)
    sub = ap.add_subparsers(dest="cmd", required=True)
    s = sub.add_parser("serve")
    s.add_argument("--user", default="admin")
    s.add_argument("--password", default="admin123")
    s.add_argument("--model", default="SE-AIBOX-08A", help="SE-AIBOX-04A: 4ch, other prefix: not an AI BOX")
    s.add_argument("--mac", default="02:00:5E:00:53:01")
    s.add_argument("--port", type=int, default=8443)
    s.add_argument("--http", dest="https", action="store_false", help="plain HTTP instead of HTTPS")
    s.add_argument("--digest", action="store_true",
                   help="challenge /api/ with Digest (Mono 6.8's HttpClient cannot answer it, see README)")
    s.add_argument("--rtsp-port", type=int, default=5554)
    s.add_argument("--disabled-channels", default="", help="e.g. 7,8: channels with an empty state")
    e = sub.add_parser("event")
    e.add_argument("--ch", type=int, required=True)
    e.add_argument("--name", default="侵入検知")
    e.add_argument("--viewer", default="127.0.0.1")
    a = sub.add_parser("alarmin")
    a.add_argument("--id", type=int, required=True, choices=[1, 2, 3, 4])
    a.add_argument("--state", required=True, choices=["on", "off"])
    r = sub.add_parser("relay")
    r.add_argument("--state", required=True, choices=["on", "off"])
    args = ap.parse_args()
    if args.cmd == "serve":
        serve(args)
    elif args.cmd == "event":
        command(args, "event", ch=args.ch, name=args.name, viewer=args.viewer)
    elif args.cmd == "alarmin":
        command(args, "alarmin", id=args.id, state=args.state)
    else:
        command(args, "relay", state=args.state)


if __name__ == "__main__":
    main()
