# Stand-in for the download site http://downloads.example/files/ and for what it serves.
#   python3 site.py build DIR   makes DIR/FilmBrowser.zip, DIR/UpdateHistory.txt and DIR/dummyfile.xyz
#                               from the built updater and filmbrowser6 stand-in
#   python3 site.py serve DIR PORT
#                               serves DIR's files on 127.0.0.1:PORT by the last part of the request's path,
#                               so that http_proxy=http://127.0.0.1:PORT sends the updater's downloads here;
#                               SITE_RATE sets the pace in bytes per second (default 1000000)
import datetime, http.server, os, sys, time, urllib.parse, zipfile

here = os.path.dirname(os.path.abspath(__file__))
root = os.path.dirname(here)


def build(out):
    os.makedirs(out, exist_ok=True)
    stamp = datetime.datetime.now().strftime("%d/%m/%Y %H:%M:%S")
    with open(os.path.join(here, "UpdateHistory.txt")) as f:
        history = f.read() + "Latest version packaged at " + stamp + "\n"
    with open(os.path.join(out, "UpdateHistory.txt"), "w") as f:
        f.write(history)
    # incompressible bytes, so that a download lasts long enough for the progress figures
    filler = os.urandom(3 * 1024 * 1024)
    with open(os.path.join(out, "dummyfile.xyz"), "wb") as f:
        f.write(filler)
    with zipfile.ZipFile(os.path.join(out, "FilmBrowser.zip"), "w", zipfile.ZIP_DEFLATED) as z:
        z.write(os.path.join(root, "stubs/filmbrowser6/bin/Debug/net48/filmbrowser6.exe"), "filmbrowser6.exe")
        z.writestr("filmbrowser6.dat", filler)
        z.write(os.path.join(out, "UpdateHistory.txt"), "UpdateHistory.txt")
        z.write(os.path.join(root, "src/Project/bin/Debug/net48/updateChecker.exe"), "updator/updateChecker.exe")
        z.write(os.path.join(here, "CTRL_uninstall.cmd"), "updator/CTRL_uninstall.cmd")


class Site(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        name = os.path.basename(urllib.parse.urlparse(self.path).path)
        path = os.path.join(self.server.folder, name)
        if not name or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "application/octet-stream")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        rate = int(os.environ.get("SITE_RATE", "1000000"))
        chunk = max(1, rate // 20)
        try:
            for i in range(0, len(data), chunk):
                self.wfile.write(data[i:i + chunk])
                time.sleep(0.05)
        except OSError:
            pass


def serve(folder, port):
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Site)
    server.daemon_threads = True
    server.folder = folder
    server.serve_forever()


if __name__ == "__main__":
    if sys.argv[1] == "build":
        build(sys.argv[2])
    else:
        serve(sys.argv[2], int(sys.argv[3]))
