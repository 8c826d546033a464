#!/usr/bin/env python3
# Inlocuitor local pentru serverele e-Factura: portalul de autorizare (token OAUTH dupa hash),
# incarcarea facturilor in SPV (index de incarcare) si transformarea XML in PDF.
# Pornire: python3 stubs/ServerSPV.py [PORT]   (asculta pe 127.0.0.1, implicit portul 8089)
import datetime, json, secrets, sys, unicodedata, xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

tokenuri = {}   # hash -> (token, valabilitate); scrise de pasul de autorizare
valide = {}     # token -> valabilitate
index = [5000000000]

def acum():
    return datetime.datetime.now()

def pdf_din_text(text):
    # PDF simplu: textul XML, 60 de randuri pe pagina, Courier 7
    randuri = []
    for r in text.replace('\t', '  ').splitlines():
        while len(r) > 130: randuri.append(r[:130]); r = r[130:]
        randuri.append(r)
    pagini = [randuri[i:i + 60] for i in range(0, len(randuri), 60)] or [[]]
    ob = ['<< /Type /Catalog /Pages 2 0 R >>', None, '<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>']
    kids = []
    for p in pagini:
        s = 'BT /F1 7 Tf 30 810 Td 9 TL\n' + ''.join('(%s) Tj T*\n' % r.replace('\\', '\\\\').replace('(', '\\(').replace(')', '\\)') for r in p) + 'ET'
        s = ''.join(c for c in unicodedata.normalize('NFKD', s) if not unicodedata.combining(c)).encode('latin-1', 'replace')
        ob.append(b'<< /Length %d >>\nstream\n' % len(s) + s + b'\nendstream')
        ob.append('<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents %d 0 R >>' % len(ob))
        kids.append('%d 0 R' % len(ob))
    ob[1] = '<< /Type /Pages /Kids [%s] /Count %d >>' % (' '.join(kids), len(kids))
    out, poz = bytearray(b'%PDF-1.4\n'), []
    for i, o in enumerate(ob):
        poz.append(len(out))
        out += b'%d 0 obj\n' % (i + 1) + (o if isinstance(o, bytes) else o.encode()) + b'\nendobj\n'
    x = len(out)
    out += b'xref\n0 %d\n0000000000 65535 f \n' % (len(ob) + 1) + b''.join(b'%010d 00000 n \n' % p for p in poz)
    out += b'trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n' % (len(ob) + 1, x)
    return bytes(out)

class Cereri(BaseHTTPRequestHandler):
    def raspunde(self, cod, corp, tip='text/plain; charset=utf-8'):
        corp = corp if isinstance(corp, bytes) else corp.encode('utf-8')
        self.send_response(cod)
        self.send_header('Content-Type', tip)
        self.send_header('Content-Length', str(len(corp)))
        self.end_headers()
        self.wfile.write(corp)

    def do_GET(self):
        u = urlparse(self.path); q = {k: v[0] for k, v in parse_qs(u.query).items()}
        h = q.get('hash', '')
        if u.path == '/web/authorize_anaf.php' and h:
            # utilizatorul a deschis linkul si a confirmat: se da un token valabil 90 de zile
            t, v = secrets.token_hex(32), acum() + datetime.timedelta(days=90)
            tokenuri[h] = (t, v); valide[t] = v
            return self.raspunde(200, '<html><body>Aplicatia a fost autorizata pentru %s (CUI %s).</body></html>' % (q.get('firma', ''), q.get('cui', '')), 'text/html; charset=utf-8')
        if u.path == '/web/token_anaf.php':
            if h not in tokenuri: return self.raspunde(200, 'NOK')
            t, v = tokenuri[h]
            return self.raspunde(200, json.dumps({'token': t, 'valabilitate': v.strftime('%Y-%m-%d %H:%M:%S')}), 'application/json')
        self.raspunde(404, 'Not Found')

    def do_POST(self):
        u = urlparse(self.path); q = {k: v[0] for k, v in parse_qs(u.query).items()}
        corp = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        parti = u.path.strip('/').split('/')
        if len(parti) < 4 or parti[0] not in ('prod', 'test') or parti[1:3] != ['FCTEL', 'rest']:
            return self.raspunde(404, 'Not Found')
        try:
            ET.fromstring(corp); eroare = ''
        except ET.ParseError as e:
            eroare = 'Fisierul transmis nu este valid. ' + str(e)
        if parti[3] == 'upload':
            t = self.headers.get('Authorization', '').replace('Bearer ', '', 1)
            if t not in valide or valide[t] < acum():
                return self.raspunde(401, json.dumps({'status': 401, 'error': 'Unauthorized', 'message': 'token lipsa, necunoscut sau expirat'}), 'application/json')
            data = acum().strftime('%Y%m%d%H%M')
            ns = 'xmlns="mfp:anaf:dgti:spv:respUploadFisier:v1"'
            if eroare or q.get('standard') != 'UBL' or not q.get('cif', '').isdigit():
                eroare = eroare or 'Parametrii standard sau cif nu sunt corecti.'
                x = '<header %s dateResponse="%s" ExecutionStatus="1"><Errors errorMessage="%s"/></header>' % (ns, data, eroare.replace('&', '&amp;').replace('"', '&quot;').replace('<', '&lt;'))
            else:
                index[0] += 1
                x = '<header %s dateResponse="%s" ExecutionStatus="0" index_incarcare="%d"/>' % (ns, data, index[0])
            return self.raspunde(200, '<?xml version="1.0" encoding="UTF-8" standalone="yes"?>\n' + x, 'application/xml')
        if parti[3] == 'transformare':
            if eroare:
                return self.raspunde(200, json.dumps({'stare': 'nok', 'Messages': [{'message': eroare}]}), 'application/json')
            return self.raspunde(200, pdf_din_text(corp.decode('utf-8', 'replace')), 'application/pdf')
        self.raspunde(404, 'Not Found')

    def log_message(self, *a):
        pass

if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8089
    s = ThreadingHTTPServer(('127.0.0.1', port), Cereri)
    print('ServerSPV pe 127.0.0.1:%d' % port, flush=True)
    s.serve_forever()
