# Stand-in for an Enigma2 receiver (web interface, live stream, FTP, telnet/ipkg, update document).
# It is a test/development aid, NOT part of DreamboxManagerSuite. Start: /usr/bin/python3 stubs/receiver.py
# Needs Debian's python3-pyftpdlib. State lives in memory; files live in a temp copy removed at exit.
import argparse, atexit, json, os, shlex, shutil, signal, socketserver, struct, sys, tempfile, threading, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote
from xml.sax.saxutils import escape
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.filesystems import AbstractedFS
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
MODES = {'tv': '1:7:1:0:0:0:0:0:0:0:', 'radio': '1:7:2:0:0:0:0:0:0:0:'}
TYPES = {'tv': '(type == 1) || (type == 17) || (type == 195) || (type == 25)', 'radio': '(type == 2)'}
LOCK = threading.Lock()
S = {}  # state: data, root, services, events, timers, packages, standby, current, ts

def now(): return int(time.time())

# ---------- seed ----------
def eit_bytes(evid, start, dur, title, short, ext):
    t8 = lambda s: (b'\x15' + s.encode('utf-8')) if s else b''
    bcd = lambda *v: bytes((x // 10) << 4 | x % 10 for x in v)
    t, d, e = t8(title)[:200], t8(short)[:200], t8(ext)
    desc = b'deu' + bytes([len(t)]) + t + bytes([len(d)]) + d
    desc = bytes([0x4D, len(desc)]) + desc
    parts = [e[i:i + 240] for i in range(0, len(e), 240)]
    for i, p in enumerate(parts):
        body = bytes([(i << 4) | (len(parts) - 1)]) + b'deu\x00' + bytes([len(p)]) + p
        desc += bytes([0x4E, len(body)]) + body
    tm = time.gmtime(start)
    return (struct.pack('>HH', evid, 40587 + start // 86400) + bcd(tm.tm_hour, tm.tm_min, tm.tm_sec)
            + bcd(dur // 3600, dur // 60 % 60, dur % 60) + struct.pack('>H', 0x8000 | len(desc)) + desc)

def eit_read(path):
    def dec(b):
        if b and b[0] == 0x15: return b[1:].decode('utf-8', 'replace')
        return (b[1:] if b and b[0] < 0x20 else b).decode('latin-1')
    title = short = ext = ''
    try: data = open(path, 'rb').read()
    except OSError: return title, short, ext
    i = 12
    while i + 2 <= len(data):
        tag, ln = data[i], data[i + 1]; b = data[i + 2:i + 2 + ln]; i += 2 + ln
        if tag == 0x4D and len(b) > 4:
            n = b[3]; title = dec(b[4:4 + n]); m = b[4 + n] if len(b) > 4 + n else 0; short = dec(b[5 + n:5 + n + m])
        elif tag == 0x4E and len(b) > 5:
            k = 5 + b[4]; m = b[k] if len(b) > k else 0; ext += dec(b[k + 1:k + 1 + m])
    return title, short, ext

def seed(data):
    root = tempfile.mkdtemp(prefix='e2standin-')
    atexit.register(shutil.rmtree, root, True)
    for d in data['dirs']: os.makedirs(root + d, exist_ok=True)
    for link, target in data['links'].items(): os.symlink(root + target, root + link)
    sample = os.path.join(HERE, 'sample.ts')
    pts = int(data['sample_seconds'] * 90000)
    for m in data['movies']:
        p = root + m['path']; shutil.copyfile(sample, p)
        t = m.get('time', now() - 86400); side = m['side']
        if 'eit' in side:
            with open(p[:-3] + '.eit', 'wb') as f: f.write(eit_bytes(1234, t, round(data['sample_seconds']), m['title'], m['description'], m['extended']))
        if 'meta' in side:
            with open(p + '.meta', 'w', encoding='utf-8') as f:
                f.write('%s\n%s\n%s\n%d\n%s\n%d\n%d\n' % (m['ref'], m['title'], m['description'], t, m['tags'], pts, os.path.getsize(p)))
        if 'cuts' in side:  # pts + type (0 in, 1 out, 2 mark, 3 last position)
            with open(p + '.cuts', 'wb') as f: f.write(struct.pack('>QI', 90000, 2) + struct.pack('>QI', 180000, 3))
        for ext in ('ap', 'sc'):
            if ext in side:
                with open(p + '.' + ext, 'wb') as f: f.write(b''.join(struct.pack('>QQ', i * 62000, 90000 * i) for i in range(4)))
        for f in [p] + SIDE(p):
            if os.path.exists(f): os.utime(f, (t, t))
    S.update(data=data, root=root, standby=False, current='', ts=open(sample, 'rb').read())
    S['services'] = {s['ref']: s for s in data['services']}
    anchor = now() // 1800 * 1800 - 3 * 3600
    ev = S['events'] = {}
    for si, s in enumerate(data['services']):
        lst = ev[s['ref']] = []; t = anchor
        while s['epg'] and t < anchor + 54 * 3600:
            title, short, ext, mins = s['epg'][len(lst) % len(s['epg'])]
            lst.append(dict(id=(si + 1) * 1000 + len(lst), start=t, dur=mins * 60, title=title, desc=short, ext=ext, ref=s['ref']))
            t += mins * 60
    S['timers'] = []
    for t in data['timers']:
        lst = ev[t['ref']]; e = lst[max(0, cur_index(lst) + t['event'])]
        S['timers'].append(dict(ref=t['ref'], name=e['title'], desc=e['desc'], ext=e['ext'], begin=e['start'] - 300,
                                end=e['start'] + e['dur'] + 600, justplay=t['justplay'], afterevent=t['afterevent'],
                                location='' if t['justplay'] else data['locations'][0], eit=e['id'],
                                repeated=t['repeated'], disabled=t['disabled']))
    S['packages'] = {p['name']: dict(p) for p in data['packages']}

def cur_index(lst):
    n = now()
    for i, e in enumerate(lst):
        if e['start'] <= n < e['start'] + e['dur']: return i
    return 0

def real(path):  # receiver path -> file in the temp tree, or None if outside
    p = os.path.realpath(S['root'] + os.path.normpath('/' + path))
    return p if p == S['root'] or p.startswith(S['root'] + os.sep) else None

# ---------- web interface ----------
XMLHEAD = '<?xml version="1.0" encoding="UTF-8"?>\n'
def el(tag, val): return '<%s>%s</%s>' % (tag, escape(str(val)), tag)
def simple(ok, text):
    return XMLHEAD + '<e2simplexmlresult>%s%s</e2simplexmlresult>' % (el('e2state', 'True' if ok else 'False'), el('e2statetext', text))
def sname(ref): return S['services'].get(ref, {}).get('name', '')

def container_refs():
    out = []
    for b in S['data']['bouquets']:
        out.append((b['mode'], 'b', b['name'], MODES[b['mode']] + 'FROM BOUQUET "%s" ORDER BY bouquet' % b['file'], b['services']))
    for mode in MODES:
        for prov in sorted({s['provider'] for s in S['data']['services'] if s['mode'] == mode}):
            refs = [s['ref'] for s in S['data']['services'] if s['mode'] == mode and s['provider'] == prov]
            out.append((mode, 'p', prov, MODES[mode] + '(provider == "%s") && %s ORDER BY name' % (prov, TYPES[mode]), refs))
    return out

def norm(s): return ' '.join(s.split())
def members(ref):  # services of a bouquet/provider ref (or of a whole mode), else None
    for mode, kind, name, r, refs in container_refs():
        if norm(r) == norm(ref): return refs
    for mode, prefix in MODES.items():
        if ref.startswith(prefix) and 'FROM' not in ref:
            return [s['ref'] for s in S['data']['services'] if s['mode'] == mode]
    return None

def getservices(q):
    ref = q.get('sRef', ''); refs = members(ref)
    if refs is not None: items = [(r, sname(r)) for r in refs]
    else:
        mode = 'radio' if ref.startswith(MODES['radio']) or 'bouquets.radio' in ref else 'tv'
        kind = 'p' if 'FROM PROVIDERS' in ref else 'b'
        items = [(r, n) for m, k, n, r, _ in container_refs() if m == mode and k == kind] if 'FROM' in ref else []
    return XMLHEAD + '<e2servicelist>' + ''.join('<e2service>%s%s</e2service>' % (el('e2servicereference', r), el('e2servicename', n)) for r, n in items) + '</e2servicelist>'

def events_xml(evs):
    return XMLHEAD + '<e2eventlist>' + ''.join('<e2event>' + ''.join(el(*x) for x in (
        ('e2eventid', e['id']), ('e2eventstart', e['start']), ('e2eventduration', e['dur']), ('e2eventcurrenttime', now()),
        ('e2eventtitle', e['title']), ('e2eventdescription', e['desc']), ('e2eventdescriptionextended', e['ext']),
        ('e2eventservicereference', e['ref']), ('e2eventservicename', sname(e['ref'])))) + '</e2event>' for e in evs) + '</e2eventlist>'

def epgnow(q):
    evs = []
    for r in members(q.get('bRef', '')) or []:
        lst = S['events'].get(r) or []
        if lst: evs.append(lst[cur_index(lst)])
    return events_xml(evs)

def epgservice(q):
    lst = S['events'].get(q.get('sRef', ''), [])
    return events_xml(lst[cur_index(lst):] if lst else [])

def epgsearch(q):
    s = q.get('search', '').lower(); n = now()
    evs = [e for lst in S['events'].values() for e in lst if s and s in e['title'].lower() and e['start'] + e['dur'] > n]
    return events_xml(sorted(evs, key=lambda e: e['start']))

def zap(q):
    S['current'] = q.get('sRef', '')
    return simple(True, "Active service switched to %s" % S['current'])

def tstate(t):
    n = now()
    if t['repeated'] or n < t['begin']: return 0
    return 2 if n < t['end'] else 3

def timerlist(q):
    out = []
    for t in S['timers']:
        f = (('e2servicereference', t['ref']), ('e2servicename', sname(t['ref'])), ('e2eit', t['eit']), ('e2name', t['name']),
             ('e2description', t['desc']), ('e2descriptionextended', t['ext']), ('e2disabled', t['disabled']),
             ('e2timebegin', t['begin']), ('e2timeend', t['end']), ('e2duration', t['end'] - t['begin']),
             ('e2startprepare', t['begin'] - 20), ('e2justplay', t['justplay']), ('e2afterevent', t['afterevent']),
             ('e2location', t['location']), ('e2tags', ''), ('e2logentries', ''), ('e2filename', ''), ('e2backoff', 0),
             ('e2nextactivation', t['begin'] - 20), ('e2firsttryprepare', 1), ('e2state', tstate(t)),
             ('e2repeated', t['repeated']), ('e2dontsave', 0), ('e2cancled', 0), ('e2toggledisabled', 1 if t['disabled'] else 0),
             ('e2toggledisabledimg', 'on' if t['disabled'] else 'off'))
        out.append('<e2timer>' + ''.join(el(*x) for x in f) + '</e2timer>')
    return XMLHEAD + '<e2timerlist>' + ''.join(out) + '</e2timerlist>'

def find_timer(ref, begin, end):
    for t in S['timers']:
        if t['ref'] == ref and str(t['begin']) == begin and str(t['end']) == end: return t

def timer_from(q):
    i = lambda k, d=0: int(q.get(k) or d)
    t = dict(ref=q.get('sRef', ''), name=q.get('name', ''), desc=q.get('description', ''), ext='', begin=i('begin'), end=i('end'),
             justplay=i('justplay'), afterevent=i('afterevent'), eit=i('eit'), repeated=i('repeated') & 255,
             disabled=1 if i('disabled') else 0, location='')
    if not t['justplay']: t['location'] = q.get('dirname') or S['data']['locations'][0]
    if not t['ref'] or t['end'] < t['begin']: raise ValueError('invalid service or times')
    return t

def timeradd(q):
    try: t = timer_from(q)
    except ValueError as e: return simple(False, 'Timer not added: %s' % e)
    if find_timer(t['ref'], str(t['begin']), str(t['end'])): return simple(False, 'Conflicting Timer(s) detected! %s' % t['name'])
    S['timers'].append(t)
    return simple(True, "Timer '%s' added" % t['name'])

def timerchange(q):
    old = find_timer(q.get('channelOld', ''), q.get('beginOld', ''), q.get('endOld', ''))
    if not old: return simple(False, 'Could not find timer to change')
    try: t = timer_from(q)
    except ValueError as e: return simple(False, 'Timer not changed: %s' % e)
    other = find_timer(t['ref'], str(t['begin']), str(t['end']))
    if other and other is not old: return simple(False, 'Conflicting Timer(s) detected! %s' % t['name'])
    if q.get('deleteOldOnSave', '1') == '1': S['timers'][S['timers'].index(old)] = t
    else: S['timers'].append(t)
    return simple(True, "Timer '%s' changed" % t['name'])

def timerdelete(q):
    t = find_timer(q.get('sRef', ''), q.get('begin', ''), q.get('end', ''))
    if not t: return simple(False, 'No matching Timer found')
    S['timers'].remove(t)
    return simple(True, "The timer '%s' has been deleted successfully" % t['name'])

def timercleanup(q):
    S['timers'] = [t for t in S['timers'] if tstate(t) != 3]
    return simple(True, 'List of Timers has been cleaned')

def getlocations(q):
    return XMLHEAD + '<e2locations>' + ''.join(el('e2location', l) for l in S['data']['locations']) + '</e2locations>'

SIDE = lambda p: [p[:-3] + '.eit'] + [p + x for x in ('.ap', '.cuts', '.meta', '.sc')]

def movielist(q):
    d = q.get('dirname') or S['data']['locations'][0]
    d = d if d.endswith('/') else d + '/'
    rd = real(d); out = []
    names = sorted(os.listdir(rd)) if rd and os.path.isdir(rd) else []
    for n in (n for n in names if n.endswith('.ts') and os.path.isfile(os.path.join(rd, n))):
        p = os.path.join(rd, n); st = os.stat(p)
        meta = (open(p + '.meta', encoding='utf-8', errors='replace').read().split('\n') + [''] * 7) if os.path.exists(p + '.meta') else [''] * 7
        title, short, ext = eit_read(p[:-3] + '.eit')
        try: secs = int(meta[5]) // 90000; length = '%d:%02d' % (secs // 60, secs % 60)
        except ValueError: length = '?:??'
        f = (('e2servicereference', '1:0:0:0:0:0:0:0:0:0:' + d + n), ('e2title', meta[1] or title or n[:-3]),
             ('e2description', meta[2] or short), ('e2descriptionextended', ext), ('e2servicename', sname(meta[0])),
             ('e2time', meta[3] if meta[3].isdigit() else int(st.st_mtime)), ('e2length', length), ('e2tags', meta[4]),
             ('e2filename', d + n), ('e2filesize', st.st_size))
        out.append('<e2movie>' + ''.join(el(*x) for x in f) + '</e2movie>')
    return XMLHEAD + '<e2movielist>' + ''.join(out) + '</e2movielist>'

def moviedelete(q):
    parts = q.get('sRef', '').split(':', 10)
    p = real(parts[10]) if len(parts) == 11 and parts[10] else None
    if not p or not os.path.isfile(p): return simple(False, 'Could not delete Movie %s' % q.get('sRef', ''))
    for f in [p] + SIDE(p):
        if os.path.isfile(f): os.remove(f)
    return simple(True, "The movie '%s' has been deleted successfully" % parts[10])

def powerstate(q):
    st = q.get('newstate', '')
    if st == '0': S['standby'] = not S['standby']
    elif st in ('1', '5'): S['standby'] = True
    elif st == '4': S['standby'] = False
    elif st in ('2', '3'): S['standby'] = False; WEB.bounce()
    return XMLHEAD + '<e2powerstate>%s</e2powerstate>' % el('e2instandby', 'true' if S['standby'] else 'false')

def update(q):
    u = S['data']['update']
    return XMLHEAD + '<UpdateDBMS_E2>' + ''.join(el(k, u[k]) for k in ('Name', 'Version', 'Date', 'URL', 'Description')) + '</UpdateDBMS_E2>'

def remotecontrol(q):
    return XMLHEAD + '<e2remotecontrol>%s%s</e2remotecontrol>' % (el('e2result', 'True'), el('e2resulttext', "RC command '%s' has been issued" % q.get('command', '')))

ROUTES = {'/web/getservices': getservices, '/web/epgnow': epgnow, '/web/epgservice': epgservice, '/web/epgsearch': epgsearch,
          '/web/zap': zap, '/web/timerlist': timerlist, '/web/timeradd': timeradd, '/web/timerchange': timerchange,
          '/web/timerdelete': timerdelete, '/web/timercleanup': timercleanup, '/web/getlocations': getlocations,
          '/web/movielist': movielist, '/web/moviedelete': moviedelete, '/web/powerstate': powerstate,
          '/web/pluginlistread': lambda q: simple(True, 'Plugin list read'), '/web/remotecontrol': remotecontrol,
          '/DreamboxManagerSuiteE2/updateDBMSE2.php': update}

def grab_bmp():  # colour bars, 320x240, 24-bit BMP
    bars = [(255, 255, 255), (255, 255, 0), (0, 255, 255), (0, 255, 0), (255, 0, 255), (255, 0, 0), (0, 0, 255), (0, 0, 0)]
    pix = b''.join(bytes((b, g, r)) * 40 for r, g, b in bars) * 240
    return b'BM' + struct.pack('<IHHI', 54 + len(pix), 0, 0, 54) + struct.pack('<IiiHHIIiiII', 40, 320, 240, 1, 24, 0, len(pix), 2835, 2835, 0, 0) + pix

class WebHandler(BaseHTTPRequestHandler):
    server_version = 'Enigma2 WebInterface Server'
    def query(self):
        path, _, qs = self.path.partition('?'); q = {}
        for part in filter(None, qs.split('&')):
            k, _, v = part.partition('=')
            q[unquote(k)] = unquote(v)
        return unquote(path), q
    def send(self, code, body, ctype, extra=()):
        self.send_response(code); self.send_header('Content-Type', ctype); self.send_header('Content-Length', str(len(body)))
        for k, v in extra: self.send_header(k, v)
        self.end_headers()
        if self.command != 'HEAD': self.wfile.write(body)
    def do_HEAD(self): self.do_GET()
    def do_GET(self):
        path, q = self.query()
        if path in ROUTES:
            with LOCK: body = ROUTES[path](q)
            return self.send(200, body.encode('utf-8'), 'text/xml; charset=UTF-8')
        if path == '/grab': return self.send(200, grab_bmp(), 'image/bmp')
        if path == '/file': return self.file(real(q.get('file', '')))
        self.send(404, b'Not found', 'text/plain')
    def file(self, p):
        if not p or not os.path.isfile(p): return self.send(404, b'File not found', 'text/plain')
        size = os.path.getsize(p); a, b = 0, size - 1; code = 200
        rng = self.headers.get('Range', '')
        if rng.startswith('bytes='):
            s, _, e = rng[6:].split(',')[0].partition('-')
            try:
                a, b = (size - int(e), size - 1) if not s else (int(s), min(int(e), size - 1) if e else size - 1)
            except ValueError: a, b = 0, size - 1
            if a >= size or a > b:
                self.send_response(416); self.send_header('Content-Range', 'bytes */%d' % size); self.send_header('Content-Length', '0'); self.end_headers(); return
            code = 206
        self.send_response(code); self.send_header('Content-Type', 'video/mp2t'); self.send_header('Accept-Ranges', 'bytes')
        self.send_header('Content-Length', str(b - a + 1))
        if code == 206: self.send_header('Content-Range', 'bytes %d-%d/%d' % (a, b, size))
        self.end_headers()
        if self.command == 'HEAD': return
        with open(p, 'rb') as f:
            f.seek(a); left = b - a + 1
            try:
                while left > 0:
                    chunk = f.read(min(65536, left))
                    if not chunk: break
                    self.wfile.write(chunk); left -= len(chunk)
            except (BrokenPipeError, ConnectionResetError): pass

class Web:
    def __init__(self, addr, down): self.addr, self.down = addr, down; self.start()
    def start(self):
        self.srv = ThreadingHTTPServer(self.addr, WebHandler); self.srv.daemon_threads = True
        threading.Thread(target=self.srv.serve_forever, daemon=True).start()
    def bounce(self):  # reboot/restart: answer, stop answering for a while, come back
        def run():
            time.sleep(0.5); self.srv.shutdown(); self.srv.server_close()
            time.sleep(self.down); self.start()
        threading.Thread(target=run, daemon=True).start()

def ts_loop(ts, off, cc):  # copy of the sample with PCR/PTS/DTS moved on by off (90 kHz) and continuity counters carried on
    b = bytearray(ts)
    def stamp(q):
        t = ((b[q] >> 1 & 7) << 30 | b[q + 1] << 22 | (b[q + 2] >> 1) << 15 | b[q + 3] << 7 | b[q + 4] >> 1) + off
        b[q] = b[q] & 0xF1 | t >> 29 & 0xE; b[q + 1] = t >> 22 & 255; b[q + 2] = t >> 14 & 0xFE | 1; b[q + 3] = t >> 7 & 255; b[q + 4] = t << 1 & 0xFE | 1
    for i in range(0, len(b) - 187, 188):
        pid, afc = (b[i + 1] & 0x1F) << 8 | b[i + 2], b[i + 3] >> 4 & 3
        if afc & 1: cc[pid] = c = (cc.get(pid, (b[i + 3] & 15) - 1) + 1) & 15; b[i + 3] = b[i + 3] & 0xF0 | c
        if afc & 2 and b[i + 4] and b[i + 5] & 0x10:
            v = int.from_bytes(b[i + 6:i + 12], 'big'); v = (((v >> 15) + off) % (1 << 33)) << 15 | v & 0x7FFF
            b[i + 6:i + 12] = v.to_bytes(6, 'big')
        q = i + 4 + (1 + b[i + 4] if afc & 2 else 0)
        if b[i + 1] & 0x40 and afc & 1 and b[q:q + 3] == b'\0\0\1' and q + 19 <= i + 188:
            if b[q + 7] & 0x80: stamp(q + 9)
            if b[q + 7] & 0xC0 == 0xC0: stamp(q + 14)
    return bytes(b)

class StreamHandler(BaseHTTPRequestHandler):  # live TV on port 8001: the sample, seamlessly looped, no Content-Length
    def do_GET(self):
        self.send_response(200); self.send_header('Content-Type', 'video/mp2t'); self.end_headers()
        sec = S['data']['sample_seconds']; t0 = time.time(); cc = {}; k = 0
        try:
            while time.time() - t0 < 3600:
                ts = ts_loop(S['ts'], int(k * sec * 90000) % (1 << 33), cc); k += 1
                for i in range(0, len(ts), 18800):
                    self.wfile.write(ts[i:i + 18800])
                    ahead = (k - 1 + i / len(ts)) * sec - (time.time() - t0) - 2  # stay about 2 s ahead of real time
                    if ahead > 0: time.sleep(ahead)
        except (BrokenPipeError, ConnectionResetError): pass

# ---------- telnet / ipkg ----------
def ipkg(args):
    P = S['packages']; feed = S['data']['feed']; args = [a for a in args if not a.startswith('-')]
    sub, names = (args[0] if args else ''), args[1:]
    ok = 'Successfully terminated.'
    if sub == 'update':
        return ['Downloading %s/Packages.gz.' % feed, 'Inflating %s/Packages.gz.' % feed,
                'Updated list of available packages in /usr/lib/ipkg/lists/%s.' % feed.rsplit('/', 1)[-1], ok]
    if sub == 'list':
        return ['%s - %s - %s' % (n, p['feed'], p['description']) for n, p in sorted(P.items()) if p['feed']] + [ok]
    if sub == 'list_installed':
        return ['%s - %s' % (n, p['installed']) for n, p in sorted(P.items()) if p['installed']] + [ok]
    out = []
    if sub == 'upgrade':
        for n, p in sorted(P.items()):
            if p['installed'] and p['feed'] and p['installed'] != p['feed']:
                out += ['Upgrading %s on root from %s to %s...' % (n, p['installed'], p['feed']),
                        'Downloading %s/%s_%s_mipsel.ipk.' % (feed, n, p['feed']), 'Configuring %s' % n]
                p['installed'] = p['feed']
        return out + [ok]
    if sub == 'install':
        for n in names:
            if n.endswith('.ipk') or '/' in n:
                f = real(n)
                if not f or not os.path.isfile(f):
                    out += ['Collected errors:', ' * Cannot find package %s.' % n]; ok = ''; continue
                base = os.path.basename(n)[:-4].split('_')
                name, ver = base[0], (base[1] if len(base) > 1 else '1.0')
                p = P.setdefault(name, dict(name=name, feed=None, installed=None, description='Installed from %s' % os.path.basename(n)))
                out += ['Installing %s (%s) to root...' % (name, ver), 'Configuring %s' % name]; p['installed'] = ver
            elif n not in P or not P[n]['feed']:
                out += ["Unknown package '%s'." % n, 'Collected errors:', ' * Cannot find package %s.' % n]; ok = ''
            elif P[n]['installed'] == P[n]['feed']:
                out += ['Package %s (%s) installed in root is up to date.' % (n, P[n]['installed']), 'Nothing to be done']
            else:
                p = P[n]
                out += (['Upgrading %s on root from %s to %s...' % (n, p['installed'], p['feed'])] if p['installed']
                        else ['Installing %s (%s) to root...' % (n, p['feed'])])
                out += ['Downloading %s/%s_%s_mipsel.ipk.' % (feed, n, p['feed']), 'Configuring %s' % n]; p['installed'] = p['feed']
        return out + [ok] if ok else out
    if sub == 'remove':
        for n in names:
            if n in P and P[n]['installed']:
                out.append('Removing package %s from root...' % n); P[n]['installed'] = None
                if not P[n]['feed']: del P[n]
            else: out.append('No packages removed.')
        return out + [ok]
    return ["ipkg: unknown sub-command '%s'" % sub]

PROMPT = 'root@dm800se:~# '
class TelnetHandler(socketserver.StreamRequestHandler):
    def say(self, s): self.wfile.write(s.encode('utf-8', 'replace')); self.wfile.flush()
    def line(self):
        b = self.rfile.readline()
        if not b: raise EOFError
        return b.decode('utf-8', 'replace').rstrip('\r\n')
    def handle(self):
        try:
            self.say('\r\nReceiver stand-in (not a real Dreambox)\r\n\r\ndm800se login: '); self.line()
            self.say('Password: '); self.line()
            self.say(PROMPT)
            while True:
                cmd = self.line(); out = []
                if cmd.strip() in ('exit', 'logout'): return
                try: args = shlex.split(cmd)
                except ValueError: args = []
                if args and args[0] in ('ipkg', 'opkg'):
                    with LOCK: out = ipkg(args[1:])
                self.say(''.join(l + '\r\n' for l in [cmd] + out) + PROMPT)
        except (EOFError, BrokenPipeError, ConnectionResetError): pass

class TCPServer(socketserver.ThreadingTCPServer):
    allow_reuse_address = True; daemon_threads = True

# ---------- FTP ----------
class AnyUser(DummyAuthorizer):
    def validate_authentication(self, username, password, handler): pass
    def has_user(self, username): return True
    def get_home_dir(self, username): return S['root']
    def has_perm(self, username, perm, path=None): return True
    def get_perms(self, username): return 'elradfmwMT'
    def get_msg_login(self, username): return 'Login successful.'
    def get_msg_quit(self, username): return 'Goodbye.'

class TreeFS(AbstractedFS):  # symlinks show their target as a receiver path (hdd -> /media/hdd)
    def readlink(self, path):
        t = os.readlink(path)
        return self.fs2ftp(t) if os.path.isabs(t) else t

class Handler(FTPHandler):  # SIZE is answered in ASCII mode too
    def ftp_SIZE(self, path):
        t, self._current_type = self._current_type, 'i'
        try: return FTPHandler.ftp_SIZE(self, path)
        finally: self._current_type = t

def main():
    global WEB
    env = lambda k, d: int(os.environ.get(k, d))
    ap = argparse.ArgumentParser(description='Enigma2 receiver stand-in (not part of DreamboxManagerSuite)')
    ap.add_argument('--host', default=os.environ.get('RECEIVER_HOST', '127.0.0.1'))
    ap.add_argument('--http-port', type=int, default=env('RECEIVER_HTTP_PORT', 80))
    ap.add_argument('--stream-port', type=int, default=env('RECEIVER_STREAM_PORT', 8001))
    ap.add_argument('--ftp-port', type=int, default=env('RECEIVER_FTP_PORT', 21))
    ap.add_argument('--telnet-port', type=int, default=env('RECEIVER_TELNET_PORT', 23))
    ap.add_argument('--down-seconds', type=float, default=env('RECEIVER_DOWN_SECONDS', 5), help='web outage after reboot/restart')
    ap.add_argument('--data', default=os.path.join(HERE, 'data.json'))
    a = ap.parse_args()
    import logging; logging.getLogger('pyftpdlib').setLevel(logging.WARNING)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    seed(json.load(open(a.data, encoding='utf-8')))
    WEB = Web((a.host, a.http_port), a.down_seconds)
    st = ThreadingHTTPServer((a.host, a.stream_port), StreamHandler); st.daemon_threads = True
    tn = TCPServer((a.host, a.telnet_port), TelnetHandler)
    Handler.authorizer = AnyUser(); Handler.abstracted_fs = TreeFS; Handler.banner = 'Receiver stand-in FTP ready.'
    ftp = FTPServer((a.host, a.ftp_port), Handler)
    for target in (st.serve_forever, tn.serve_forever, lambda: ftp.serve_forever(handle_exit=False)):
        threading.Thread(target=target, daemon=True).start()
    print('receiver stand-in ready: web http://%s:%d, stream :%d, ftp :%d, telnet :%d, files %s'
          % (a.host, a.http_port, a.stream_port, a.ftp_port, a.telnet_port, S['root']), flush=True)
    try:
        while True: time.sleep(3600)
    except KeyboardInterrupt: pass

if __name__ == '__main__':
    main()
