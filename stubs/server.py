#!/usr/bin/env python3
# Stand-in for the checking service: its sign-in servlet over HTTP and its upload server over TCP.
# Users come from users.txt beside this file (user,password,HospCd,HospCd2,CstmId); uploaded files
# and the import records (imports.log) go under $STUB_DATA. Usage: server.py HTTP_PORT TCP_PORT
import glob, hashlib, http.server, os, socketserver, sys, threading, urllib.parse, zipfile

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.environ.get("STUB_DATA", os.path.join(HERE, "data"))


def users():
    with open(os.path.join(HERE, "users.txt"), encoding="utf-8") as f:
        return {u[0]: u for u in (line.rstrip("\n").split(",") for line in f) if len(u) == 5}


def md5(text):
    return hashlib.md5(text.encode()).hexdigest()


class Servlet(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        form = urllib.parse.parse_qs(self.rfile.read(int(self.headers["Content-Length"])).decode())
        get = lambda key: form.get(key, [""])[0]
        user = users().get(get("UserId"))
        xml = "<Result><StatusCode>9</StatusCode></Result>"
        if get("Action") == "Login" and user and user[1] == get("Password"):
            xml = "<Result><StatusCode>0</StatusCode><HospCd>%s</HospCd><HospCd2>%s</HospCd2><CstmId>%s</CstmId></Result>" % tuple(user[2:])
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.end_headers()
        self.wfile.write(xml.encode())


def import_uke(user, items, check):
    """Opens the newest IF_IN/<regUid>/<file>.zip with the regUid, checks the UKE in it and records the import."""
    uid, cstm_id, reg_uid = items
    zips = sorted(glob.glob(os.path.join(DATA, "IF_IN", reg_uid, "*.zip")), key=os.path.getmtime)
    if uid != user or users()[user][4] != cstm_id or not zips:
        return "NG", "no upload for this user"
    with zipfile.ZipFile(zips[-1]) as z:
        name = z.namelist()[0]
        if not z.getinfo(name).flag_bits & 1:
            return "NG", "the zip has no password"
        lines = z.read(name, pwd=reg_uid.encode()).decode("cp932").splitlines()
    count = sum(line.startswith("RE,") for line in lines)
    if not (lines[0].startswith("IR,") and lines[-1].startswith("GO,") and lines[-1].split(",")[1] == str(count)):
        return "NG", "UKE: IR, GO or the count of RE is wrong"
    with open(os.path.join(DATA, "imports.log"), "a") as log:
        log.write("\t".join([uid, cstm_id, reg_uid, name, str(count), "check" if check else "import"]) + "\n")
    return ("OK",)


class Upload(socketserver.BaseRequestHandler):
    # packet: op code (4) + body length (10 digits) + body; body items are joined by tabs
    def recv(self, size):
        data = b""
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def reply(self, op, *items):
        body = "\t".join(items).encode()
        self.request.sendall(op + b"%010d" % len(body) + body)

    def handle(self):
        user = None
        try:
            while True:
                head = self.recv(14)
                op, body = head[:4], self.recv(int(head[4:]))
                if op == b"0001":
                    uid, password_hash, ip_hash = body.decode().split("\t")
                    found = users().get(uid)
                    if found and md5(found[1]) == password_hash and md5(self.client_address[0]) == ip_hash:
                        user = uid
                        self.reply(op, "OK")
                    else:
                        self.reply(op, "NGAUTH", "user or password")
                elif not user:
                    return
                elif op == b"0002":
                    os.makedirs(os.path.join(DATA, body.decode()), exist_ok=True)
                elif op == b"0003":
                    path, data = body.split(b"\t", 1)
                    with open(os.path.join(DATA, path.decode()), "wb") as f:
                        f.write(data)
                    self.reply(op, "OK")
                elif op in (b"0004", b"0005"):
                    try:
                        self.reply(op, *import_uke(user, body.decode().split("\t"), op == b"0005"))
                    except Exception as e:
                        self.reply(op, "NG", str(e))
                else:
                    self.reply(op, "NG", "unknown op code")
        except EOFError:
            pass


if __name__ == "__main__":
    os.makedirs(DATA, exist_ok=True)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    upload = socketserver.ThreadingTCPServer(("127.0.0.1", int(sys.argv[2])), Upload)
    threading.Thread(target=upload.serve_forever, daemon=True).start()
    http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Servlet).serve_forever()
