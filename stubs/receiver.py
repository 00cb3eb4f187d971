# Stand-in for an Enigma2 receiver (web interface, live stream, FTP, telnet/ipkg, update document).
# A test/development aid, NOT part of DreamboxManagerSuite. Start: /usr/bin/python3 stubs/receiver.py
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
S = {}  # state: data, root, services, events, timers, packages, standby, ts
now = lambda: int(time.time())
SIDE = lambda p: [p[:-3] + '.eit'] + [p + x for x in ('.ap', '.cuts', '.meta', '.sc')]

# ---------- seed data and files ----------
def eit_bytes(evid, start, dur, title, short, ext):  # DVB event: header + short (0x4D) and extended (0x4E) descriptors
    t8 = lambda s: (b'\x15' + s.encode('utf-8'))[:240] if s else b''
    bcd = lambda *v: bytes(x // 10 << 4 | x % 10 for x in v)
    t, d, e = t8(title), t8(short), t8(ext)
    body = b'deu' + bytes([len(t)]) + t + bytes([len(d)]) + d
    desc = bytes([0x4D, len(body)]) + body
    if e: body = b'\0deu\0' + bytes([len(e)]) + e; desc += bytes([0x4E, len(body)]) + body
    tm = time.gmtime(start)
    return (struct.pack('>HH', evid, 40587 + start // 86400) + bcd(tm.tm_hour, tm.tm_min, tm.tm_sec)
            + bcd(dur // 3600, dur // 60 % 60, dur % 60) + struct.pack('>H', 0x8000 | len(desc)) + desc)

def eit_read(path):
    dec = lambda b: b[1:].decode('utf-8', 'replace') if b[:1] == b'\x15' else (b[1:] if b and b[0] < 0x20 else b).decode('latin-1')
    title = short = ext = ''
    try: data = open(path, 'rb').read()
    except OSError: return title, short, ext
    i = 12
    while i + 2 <= len(data):
        tag, b = data[i], data[i + 2:i + 2 + data[i + 1]]; i += 2 + data[i + 1]
        if tag == 0x4D and len(b) > 4:
            n = b[3]; title = dec(b[4:4 + n]); short = dec(b[5 + n:5 + n + (b[4 + n] if len(b) > 4 + n else 0)])
        elif tag == 0x4E and len(b) > 5:
            k = 5 + b[4]; ext += dec(b[k + 1:k + 1 + (b[k] if len(b) > k else 0)])
    return title, short, ext

def seed(data):
    root = tempfile.mkdtemp(prefix='e2standin-')
    atexit.register(shutil.rmtree, root, True)
    for d in data['dirs']: os.makedirs(root + d, exist_ok=True)
    for link, target in data['links'].items(): os.symlink(root + target, root + link)
    sample, sec = os.path.join(HERE, 'sample.ts'), data['sample_seconds']
    for m in data['movies']:
        p = root + m['path']; shutil.copyfile(sample, p)
        t = m.get('time', now() - 86400); side = m['side']
        files = {'eit': (p[:-3] + '.eit', eit_bytes(1234, t, round(sec), m.get('title'), m.get('description'), m.get('extended'))),
                 'meta': (p + '.meta', ('%s\n%s\n%s\n%d\n%s\n%d\n%d\n' % (m.get('ref'), m.get('title'), m.get('description'), t,
                          m.get('tags'), sec * 90000, os.path.getsize(p))).encode('utf-8')),
                 'cuts': (p + '.cuts', struct.pack('>QIQI', 90000, 2, 180000, 3)),  # pts + type (2 mark, 3 last position)
                 'ap': (p + '.ap', b''.join(struct.pack('>QQ', i * 62000, i * 90000) for i in range(4)))}
        files['sc'] = (p + '.sc', files['ap'][1])
        for k in side:
            with open(files[k][0], 'wb') as f: f.write(files[k][1])
        for f in [p] + SIDE(p):
            if os.path.exists(f): os.utime(f, (t, t))
    S.update(data=data, root=root, standby=False, ts=open(sample, 'rb').read(), services={s['ref']: s for s in data['services']})
    anchor = now() // 1800 * 1800 - 3 * 3600  # events repeat each service's epg list from 3 h ago to 2 days ahead
    ev = S['events'] = {}
    for si, s in enumerate(data['services']):
        lst = ev[s['ref']] = []; t = anchor
        while s['epg'] and t < anchor + 54 * 3600:
            title, short, ext, mins = s['epg'][len(lst) % len(s['epg'])]
            lst.append(dict(id=(si + 1) * 1000 + len(lst), start=t, dur=mins * 60, title=title, desc=short, ext=ext, ref=s['ref']))
            t += mins * 60
    S['timers'] = []
    for t in data['timers']:  # built on an EPG event: index relative to the running one
        lst = ev[t['ref']]; e = lst[max(0, cur_index(lst) + t['event'])]
        S['timers'].append(dict(ref=t['ref'], name=e['title'], desc=e['desc'], ext=e['ext'], begin=e['start'] - 300,
                                end=e['start'] + e['dur'] + 600, justplay=t['justplay'], afterevent=t['afterevent'], eit=e['id'],
                                location='' if t['justplay'] else data['locations'][0], repeated=t['repeated'], disabled=t['disabled']))
    S['packages'] = {p['name']: dict(p) for p in data['packages']}

def cur_index(lst):
    n = now()
    return next((i for i, e in enumerate(lst) if e['start'] <= n < e['start'] + e['dur']), 0)

def real(path):  # receiver path -> file in the temp tree, or None if outside
    p = os.path.realpath(S['root'] + os.path.normpath('/' + path))
    return p if p == S['root'] or p.startswith(S['root'] + os.sep) else None

# ---------- web interface ----------
XMLHEAD = '<?xml version="1.0" encoding="UTF-8"?>\n'
def el(tag, val): return '<%s>%s</%s>' % (tag, escape(str(val)), tag)
def xml(root, item, tags, rows):  # element order matters: the program's parsers build an entry at the last tag
    tags = tags.split()
    return XMLHEAD + '<%s>%s</%s>' % (root, ''.join('<%s>%s</%s>' % (item, ''.join(map(el, tags, r)), item) for r in rows), root)
def simple(ok, text): return XMLHEAD + '<e2simplexmlresult>%s%s</e2simplexmlresult>' % (el('e2state', ok), el('e2statetext', text))
def sname(ref): return S['services'].get(ref, {}).get('name', '')

def containers():  # (mode, kind, name, ref, service refs) for bouquets ('b') and providers ('p')
    out = [(b['mode'], 'b', b['name'], MODES[b['mode']] + 'FROM BOUQUET "%s" ORDER BY bouquet' % b['file'], b['services'])
           for b in S['data']['bouquets']]
    for mode in MODES:
        for prov in sorted({s['provider'] for s in S['data']['services'] if s['mode'] == mode}):
            out.append((mode, 'p', prov, MODES[mode] + '(provider == "%s") && %s ORDER BY name' % (prov, TYPES[mode]),
                        [s['ref'] for s in S['data']['services'] if s['mode'] == mode and s['provider'] == prov]))
    return out

def members(ref):  # services of a bouquet/provider ref (or of a whole mode), else None
    norm = lambda s: ' '.join(s.split())
    for mode, kind, name, r, refs in containers():
        if norm(r) == norm(ref): return refs
    for mode, prefix in MODES.items():
        if ref.startswith(prefix) and 'FROM' not in ref: return [s['ref'] for s in S['data']['services'] if s['mode'] == mode]

def getservices(q):  # mode+type ref -> bouquets or providers; bouquet/provider ref -> its services
    ref = q.get('sRef', ''); refs = members(ref)
    mode = 'radio' if ref.startswith(MODES['radio']) or 'bouquets.radio' in ref else 'tv'
    kind = 'p' if 'FROM PROVIDERS' in ref else 'b'
    items = ([(r, sname(r)) for r in refs] if refs is not None else
             [(r, n) for m, k, n, r, _ in containers() if m == mode and k == kind] if 'FROM' in ref else [])
    return xml('e2servicelist', 'e2service', 'e2servicereference e2servicename', items)

def events_xml(evs):
    return xml('e2eventlist', 'e2event', 'e2eventid e2eventstart e2eventduration e2eventtitle e2eventdescription '
               'e2eventdescriptionextended e2eventservicereference e2eventservicename',
               [(e['id'], e['start'], e['dur'], e['title'], e['desc'], e['ext'], e['ref'], sname(e['ref'])) for e in evs])

def epgnow(q):  # a service without EPG gets an event with "None" numbers, as the receiver sends
    none = lambda r: dict(id='None', start='None', dur='None', title='', desc='', ext='', ref=r)
    return events_xml([(lambda l: l[cur_index(l)] if l else none(r))(S['events'].get(r)) for r in members(q.get('bRef', '')) or []])

def epgservice(q):
    lst = S['events'].get(q.get('sRef', ''), [])
    return events_xml(lst[cur_index(lst):])

def epgsearch(q):
    s = q.get('search', '').lower(); n = now()
    return events_xml(sorted((e for l in S['events'].values() for e in l if s and s in e['title'].lower() and e['start'] + e['dur'] > n),
                             key=lambda e: e['start']))

def zap(q):
    S['current'] = q.get('sRef', '')
    return simple(True, 'Active service is now %s' % sname(S['current']))

def tstate(t):  # 0 waiting, 2 running, 3 ended
    return 0 if t['repeated'] or now() < t['begin'] else 2 if now() < t['end'] else 3

def timerlist(q):  # integers only (Convert.ToInt32 / Byte.Parse); e2toggledisabledimg last
    return xml('e2timerlist', 'e2timer', 'e2servicereference e2servicename e2eit e2name e2description e2descriptionextended '
               'e2disabled e2timebegin e2timeend e2duration e2startprepare e2justplay e2afterevent e2location e2tags e2logentries '
               'e2filename e2backoff e2nextactivation e2firsttryprepare e2state e2repeated e2dontsave e2cancled e2toggledisabled '
               'e2toggledisabledimg', [(t['ref'], sname(t['ref']), t['eit'], t['name'], t['desc'], t['ext'], t['disabled'], t['begin'],
               t['end'], t['end'] - t['begin'], t['begin'] - 20, t['justplay'], t['afterevent'], t['location'], '', '', '', 0,
               t['begin'] - 20, 1, tstate(t), t['repeated'], 0, 0, t['disabled'], 'on' if t['disabled'] else 'off') for t in S['timers']])

def find_timer(ref, begin, end):
    return next((t for t in S['timers'] if t['ref'] == ref and str(t['begin']) == begin and str(t['end']) == end), None)

def timer_from(q):  # the 11 parameters of clsE2Timer.SetWebRefAddTimer
    i = lambda k: int(q.get(k) or 0)
    t = dict(ref=q.get('sRef', ''), name=q.get('name', ''), desc=q.get('description', ''), ext='', begin=i('begin'), end=i('end'),
             justplay=i('justplay'), afterevent=i('afterevent'), eit=i('eit'), repeated=i('repeated') & 255, disabled=int(i('disabled') != 0))
    t['location'] = '' if t['justplay'] else q.get('dirname') or S['data']['locations'][0]
    if not t['ref'] or t['end'] < t['begin']: raise ValueError('invalid service or times')
    return t

def timeradd(q, old=None):
    try: t = timer_from(q)
    except ValueError as e: return simple(False, 'Timer not saved: %s' % e)
    other = find_timer(t['ref'], str(t['begin']), str(t['end']))
    if other and other is not old: return simple(False, 'Conflicting Timer(s) detected! %s' % t['name'])
    if old and q.get('deleteOldOnSave', '1') == '1': S['timers'][S['timers'].index(old)] = t
    else: S['timers'].append(t)
    return simple(True, "Timer '%s' %s" % (t['name'], 'changed' if old else 'added'))

def timerchange(q):
    old = find_timer(q.get('channelOld', ''), q.get('beginOld', ''), q.get('endOld', ''))
    return timeradd(q, old) if old else simple(False, 'Could not find timer to change')

def timerdelete(q):
    t = find_timer(q.get('sRef', ''), q.get('begin', ''), q.get('end', ''))
    if not t: return simple(False, 'No matching Timer found')
    S['timers'].remove(t)
    return simple(True, "The timer '%s' has been deleted successfully" % t['name'])

def timercleanup(q):
    S['timers'] = [t for t in S['timers'] if tstate(t) != 3]
    return simple(True, 'List of Timers has been cleaned')

def getlocations(q):
    return XMLHEAD + '<e2locations>%s</e2locations>' % ''.join(el('e2location', l) for l in S['data']['locations'])

def movielist(q):  # the .ts files of a folder of the tree, described by their .meta and .eit side files
    d = q.get('dirname') or S['data']['locations'][0]
    d += '' if d.endswith('/') else '/'
    rd = real(d); rows = []
    for n in sorted(os.listdir(rd)) if rd and os.path.isdir(rd) else []:
        p = os.path.join(rd, n)
        if not n.endswith('.ts') or not os.path.isfile(p): continue
        st = os.stat(p)  # .meta lines: sref, title, description, time, tags, length (pts), size
        meta = (open(p + '.meta', encoding='utf-8', errors='replace').read().split('\n') if os.path.exists(p + '.meta') else []) + [''] * 7
        title, short, ext = eit_read(p[:-3] + '.eit')
        secs = int(meta[5]) // 90000 if meta[5].isdigit() else None
        rows.append(('1:0:0:0:0:0:0:0:0:0:' + d + n, meta[1] or title or n[:-3], meta[2] or short, ext, sname(meta[0]),
                     meta[3] if meta[3].isdigit() else int(st.st_mtime), '?:??' if secs is None else '%d:%02d' % divmod(secs, 60),
                     meta[4], d + n, st.st_size))
    return xml('e2movielist', 'e2movie', 'e2servicereference e2title e2description e2descriptionextended e2servicename '
               'e2time e2length e2tags e2filename e2filesize', rows)

def moviedelete(q):
    parts = q.get('sRef', '').split(':', 10)
    p = real(parts[10]) if len(parts) == 11 and parts[10] else None
    if not p or not os.path.isfile(p): return simple(False, 'Could not delete Movie %s' % q.get('sRef', ''))
    for f in [p] + SIDE(p):
        if os.path.isfile(f): os.remove(f)
    return simple(True, "The movie '%s' has been deleted successfully" % parts[10])

def powerstate(q):  # 0 toggle standby, 1 deep standby, 2 reboot, 3 restart GUI (4 wake up, 5 standby)
    st = q.get('newstate', '')
    if st in ('0', '1', '4', '5'): S['standby'] = {'0': not S['standby'], '4': False}.get(st, True)
    elif st in ('2', '3'): S['standby'] = False; WEB.bounce()
    return XMLHEAD + '<e2powerstate>%s</e2powerstate>' % el('e2instandby', str(S['standby']).lower())

def update(q):
    u = S['data']['update']
    return XMLHEAD + '<UpdateDBMS_E2>%s</UpdateDBMS_E2>' % ''.join(el(k, u[k]) for k in ('Name', 'Version', 'Date', 'URL', 'Description'))

ROUTES = {'/web/getservices': getservices, '/web/epgnow': epgnow, '/web/epgservice': epgservice, '/web/epgsearch': epgsearch,
          '/web/zap': zap, '/web/timerlist': timerlist, '/web/timeradd': timeradd, '/web/timerchange': timerchange,
          '/web/timerdelete': timerdelete, '/web/timercleanup': timercleanup, '/web/getlocations': getlocations,
          '/web/movielist': movielist, '/web/moviedelete': moviedelete, '/web/powerstate': powerstate,
          '/web/pluginlistread': lambda q: simple(True, 'Plugin list read'), '/DreamboxManagerSuiteE2/updateDBMSE2.php': update}

def grab_bmp():  # /grab: colour bars, 320x240, 24-bit BMP
    pix = b''.join(bytes(c) * 40 for c in ((255,) * 3, (0, 255, 255), (255, 255, 0), (0, 255, 0), (255, 0, 255), (0, 0, 255), (255, 0, 0), (0,) * 3)) * 240
    return b'BM' + struct.pack('<IHHIIiiHHIIiiII', 54 + len(pix), 0, 0, 54, 40, 320, 240, 1, 24, 0, len(pix), 2835, 2835, 0, 0) + pix

class WebHandler(BaseHTTPRequestHandler):
    server_version = 'Enigma2 WebInterface Server'
    def send(self, code, body, ctype, *headers, length=None):
        self.send_response(code); self.send_header('Content-Type', ctype); self.send_header('Content-Length', str(len(body) if length is None else length))
        for h in headers: self.send_header(*h)
        self.end_headers(); self.wfile.write(body)
    def do_GET(self):
        path, _, qs = self.path.partition('?')
        q = {unquote(k): unquote(v) for k, _, v in (p.partition('=') for p in qs.split('&') if p)}
        path = unquote(path)
        if path in ROUTES:
            with LOCK: body = ROUTES[path](q)
            return self.send(200, body.encode('utf-8'), 'text/xml; charset=UTF-8')
        if path == '/grab': return self.send(200, grab_bmp(), 'image/bmp')
        p = real(q.get('file', '')) if path == '/file' else None
        if not p or not os.path.isfile(p): return self.send(404, b'Not found', 'text/plain')
        size = os.path.getsize(p); a, b = 0, size - 1  # recordings: Content-Length and Range
        s, _, e = self.headers.get('Range', 'bytes=0-')[6:].split(',')[0].partition('-')
        try: a, b = (max(0, size - int(e)), b) if not s else (int(s), min(int(e), b) if e else b)
        except ValueError: pass
        if size and (a >= size or a > b): return self.send(416, b'', 'video/mp2t', ('Content-Range', 'bytes */%d' % size))
        rng = [('Content-Range', 'bytes %d-%d/%d' % (a, b, size))] if 'Range' in self.headers else []
        self.send(206 if rng else 200, b'', 'video/mp2t', ('Accept-Ranges', 'bytes'), *rng, length=b - a + 1)
        with open(p, 'rb') as f:
            f.seek(a); n = b - a + 1
            try:
                while n > 0:
                    c = f.read(min(n, 65536)); n -= len(c) or n; self.wfile.write(c)
            except OSError: pass

class Web:
    def __init__(self, addr, down): self.addr, self.down = addr, down; self.start()
    def start(self):
        self.srv = ThreadingHTTPServer(self.addr, WebHandler)
        threading.Thread(target=self.srv.serve_forever, daemon=True).start()
    def bounce(self):  # reboot/restart: answer, stop answering for a while, come back
        def run():
            time.sleep(0.5); self.srv.shutdown(); self.srv.server_close(); time.sleep(self.down); self.start()
        threading.Thread(target=run, daemon=True).start()

def ts_loop(ts, off, cc):  # the sample with PCR/PTS/DTS moved on by off (90 kHz) and continuity counters carried on
    b = bytearray(ts)
    def stamp(q):
        t = ((b[q] >> 1 & 7) << 30 | b[q + 1] << 22 | (b[q + 2] >> 1) << 15 | b[q + 3] << 7 | b[q + 4] >> 1) + off
        b[q:q + 5] = bytes((b[q] & 0xF1 | t >> 29 & 0xE, t >> 22 & 255, t >> 14 & 0xFE | 1, t >> 7 & 255, t << 1 & 0xFE | 1))
    for i in range(0, len(b) - 187, 188):
        pid, afc = (b[i + 1] & 0x1F) << 8 | b[i + 2], b[i + 3] >> 4 & 3
        if afc & 1: cc[pid] = c = (cc.get(pid, (b[i + 3] & 15) - 1) + 1) & 15; b[i + 3] = b[i + 3] & 0xF0 | c
        if afc & 2 and b[i + 4] and b[i + 5] & 0x10:
            v = int.from_bytes(b[i + 6:i + 12], 'big'); b[i + 6:i + 12] = ((((v >> 15) + off) % (1 << 33)) << 15 | v & 0x7FFF).to_bytes(6, 'big')
        q = i + 4 + (1 + b[i + 4] if afc & 2 else 0)
        if b[i + 1] & 0x40 and afc & 1 and b[q:q + 3] == b'\0\0\1' and q + 19 <= i + 188:
            if b[q + 7] & 0x80: stamp(q + 9)
            if b[q + 7] & 0xC0 == 0xC0: stamp(q + 14)
    return bytes(b)

class StreamHandler(BaseHTTPRequestHandler):  # live TV on port 8001, any path: the sample looped seamlessly, no Content-Length
    def do_GET(self):
        self.send_response(200); self.send_header('Content-Type', 'video/mp2t'); self.end_headers()
        sec = S['data']['sample_seconds']; t0 = time.time(); cc = {}
        try:
            for k in range(int(3600 / sec)):
                ts = ts_loop(S['ts'], int(k * sec * 90000) % (1 << 33), cc)
                for i in range(0, len(ts), 18800):
                    self.wfile.write(ts[i:i + 18800])
                    time.sleep(max(0, (k + i / len(ts)) * sec - (time.time() - t0) - 2))  # stay about 2 s ahead of real time
        except (BrokenPipeError, ConnectionResetError): pass

# ---------- telnet / ipkg ----------
def ipkg(args):
    P, feed = S['packages'], S['data']['feed']; args = [a for a in args if not a.startswith('-')] + ['']
    sub, names, out, ok = args[0], args[1:-1], [], ['Successfully terminated.']
    get = lambda n, old, new: ['%s %s %s...' % (('Upgrading', n, 'on root from %s to %s' % (old, new)) if old else ('Installing', n, '(%s) to root' % new)),
                               'Downloading %s/%s_%s_mipsel.ipk.' % (feed, n, new), 'Configuring %s' % n]
    if sub == 'update':
        return ['Downloading %s/Packages.gz.' % feed, 'Updated list of available packages in /usr/lib/ipkg/lists/%s.' % feed.split('/')[-1]] + ok
    if sub == 'list': return ['%s - %s - %s' % (n, p['feed'], p['description']) for n, p in sorted(P.items()) if p['feed']] + ok
    if sub == 'list_installed': return ['%s - %s' % (n, p['installed']) for n, p in sorted(P.items()) if p['installed']] + ok
    if sub == 'upgrade':
        for n, p in sorted(P.items()):
            if p['installed'] and p['feed'] and p['installed'] != p['feed']: out += get(n, p['installed'], p['feed']); p['installed'] = p['feed']
        return out + ok
    for n in names if sub in ('install', 'remove') else []:
        p = P.get(n)
        if sub == 'remove':
            out.append('Removing package %s from root...' % n if p and p['installed'] else 'No packages removed.')
            if p and not p['feed']: del P[n]
            elif p: p['installed'] = None
        elif n.endswith('.ipk'):  # uploaded file, name_version_arch.ipk
            if not real(n) or not os.path.isfile(real(n)): out += ['Collected errors:', ' * Cannot find package %s.' % n]; ok = []; continue
            name, ver = (os.path.basename(n)[:-4].split('_') + ['1.0'])[:2]
            p = P.setdefault(name, dict(name=name, feed=None, installed=None, description='local package'))
            out += ['Installing %s (%s) to root...' % (name, ver), 'Configuring %s' % name]; p['installed'] = ver
        elif not p or not p['feed']: out += ["Unknown package '%s'." % n, 'Collected errors:', ' * Cannot find package %s.' % n]; ok = []
        elif p['installed'] == p['feed']: out += ['Package %s (%s) installed in root is up to date.' % (n, p['installed']), 'Nothing to be done']
        else: out += get(n, p['installed'], p['feed']); p['installed'] = p['feed']
    return out + ok if sub in ('install', 'remove') else ["ipkg: unknown sub-command '%s'" % sub]

PROMPT = 'root@dm800se:~# '
class TelnetHandler(socketserver.StreamRequestHandler):  # login: / Password: / prompt ending in '#'; output and prompt in one write
    def say(self, s): self.wfile.write(s.encode('utf-8', 'replace'))
    def line(self):
        b = self.rfile.readline()
        if not b: raise EOFError
        return b.decode('utf-8', 'replace').rstrip('\r\n')
    def handle(self):
        try:
            self.say('\r\nReceiver stand-in (not a real Dreambox)\r\n\r\ndm800se login: '); self.line()
            self.say('Password: '); self.line(); self.say(PROMPT)
            while True:
                cmd = self.line(); out = []
                if cmd.strip() in ('exit', 'logout'): return
                try: args = shlex.split(cmd)
                except ValueError: args = []
                if args[:1] in (['ipkg'], ['opkg']):
                    with LOCK: out = ipkg(args[1:])
                self.say(''.join(l + '\r\n' for l in [cmd] + out) + PROMPT)
        except (EOFError, OSError): pass

class TCPServer(socketserver.ThreadingTCPServer):
    allow_reuse_address = daemon_threads = True

# ---------- FTP ----------
class AnyUser(DummyAuthorizer):
    def validate_authentication(self, username, password, handler): pass
    def has_user(self, username): return True
    def get_home_dir(self, username): return S['root']
    def has_perm(self, username, perm, path=None): return True
    def get_perms(self, username): return 'elradfmwMT'
    def get_msg_login(self, username): return 'Login successful.'
    def get_msg_quit(self, username): return 'Goodbye.'

class TreeFS(AbstractedFS):  # links show their target as a receiver path (hdd -> /media/hdd)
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
    ap = argparse.ArgumentParser(description='Enigma2 receiver stand-in (not part of DreamboxManagerSuite); env RECEIVER_<OPTION> sets defaults')
    for opt, d in (('host', '127.0.0.1'), ('http-port', 80), ('stream-port', 8001), ('ftp-port', 21), ('telnet-port', 23),
                   ('down-seconds', 5.0), ('data', os.path.join(HERE, 'data.json'))):  # down-seconds: web outage after reboot/restart
        ap.add_argument('--' + opt, type=type(d), default=type(d)(os.environ.get('RECEIVER_' + opt.replace('-', '_').upper(), d)))
    a = ap.parse_args()
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    seed(json.load(open(a.data, encoding='utf-8')))
    WEB = Web((a.host, a.http_port), a.down_seconds)
    st = ThreadingHTTPServer((a.host, a.stream_port), StreamHandler)
    tn = TCPServer((a.host, a.telnet_port), TelnetHandler)
    Handler.authorizer, Handler.abstracted_fs, Handler.banner = AnyUser(), TreeFS, 'Receiver stand-in FTP ready.'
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
