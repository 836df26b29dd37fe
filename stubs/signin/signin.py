#!/usr/bin/env python3
"""Stand-in for the Twitter and Facebook sign-in services, on this machine only.

The settings pages reach it through the application settings "twitter.signinURL" and
"facebook.signinURL" (its root URL, e.g. http://127.0.0.1:8790/). Users sign in with the accounts
the service stand-ins share: <accounts>/<twitter|facebook>/<user>/password.

Twitter (OAuth 1.0a, PIN flow): POST /oauth/request_token issues a request token to a known
consumer; /oauth/authorize?oauth_token=T is the page where the user signs in to authorise it and is
shown its PIN; POST /oauth/access_token exchanges the authorised request token and the PIN
(oauth_verifier) for the access token. Both POSTs must carry a valid HMAC-SHA1 signature. As the
core stand-in reads them, the access token is the user and its secret the account's password.
Facebook: GET / answers the reachability probe; /dialog/oauth is the sign-in page that redirects to
redirect_uri with the access token (the user) in the fragment.

Usage: signin.py [--host 127.0.0.1] [--port 8790] [--accounts DIR] --consumer KEY:SECRET [...]
--accounts defaults to $SCC_CLOUD_ACCOUNTS. With --port 0 the system picks the port. The first line
printed is the port listened on.
"""
import argparse, base64, hashlib, hmac, html, os, secrets, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, quote, unquote, urlencode, urlsplit

consumers = {}        # consumer key -> consumer secret
request_tokens = {}   # request token -> [consumer key, token secret, PIN, user who authorised it]
accounts = ''
lock = threading.Lock()


def enc(text):
    return quote(text, safe='-._~')


def oauth_params(handler, body):
    """All request parameters (header, query, form body) for the signature, and the header's own."""
    header = handler.headers.get('Authorization', '')
    own = {}
    if header.startswith('OAuth '):
        for part in header[6:].split(','):
            name, _, value = part.strip().partition('=')
            own[unquote(name)] = unquote(value.strip('"'))
    params = [(k, v) for k, v in own.items() if k not in ('realm', 'oauth_signature')]
    params += parse_qsl(urlsplit(handler.path).query, keep_blank_values=True)
    if handler.headers.get('Content-Type', '').startswith('application/x-www-form-urlencoded'):
        params += parse_qsl(body, keep_blank_values=True)
    return params, own


def password_ok(service, user, password):
    path = os.path.join(accounts, service, user, 'password')
    if not user or '/' in user or user in ('.', '..') or not os.path.isfile(path):
        return False
    with open(path) as f:
        return f.read().rstrip('\r\n') == password


def login_page(action, fields, error=''):
    hidden = ''.join('<input type="hidden" name="%s" value="%s">' % (k, html.escape(v)) for k, v in fields.items())
    return ('<html><body><form method="post" action="%s">%s<p>%s</p>User <input name="user"> Password '
            '<input name="password" type="password"> <input type="submit" value="Sign in"></form></body></html>'
            % (action, hidden, error))


def signature_ok(handler, params, own, token_secret):
    consumer_secret = consumers.get(own.get('oauth_consumer_key'))
    if consumer_secret is None or own.get('oauth_signature_method') != 'HMAC-SHA1':
        return False
    url = 'http://%s%s' % (handler.headers.get('Host', ''), urlsplit(handler.path).path)
    normal = '&'.join('%s=%s' % p for p in sorted((enc(k), enc(v)) for k, v in params))
    base = '&'.join((handler.command, enc(url), enc(normal)))
    key = '%s&%s' % (enc(consumer_secret), enc(token_secret))
    expected = base64.b64encode(hmac.new(key.encode(), base.encode(), hashlib.sha1).digest()).decode()
    return hmac.compare_digest(expected, own.get('oauth_signature', ''))


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, text, ctype='application/x-www-form-urlencoded', location=None):
        data = text.encode()
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        if location:
            self.send_header('Location', location)
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode()
        params, own = oauth_params(self, body)
        path = urlsplit(self.path).path
        with lock:
            if path == '/oauth/request_token':
                if own.get('oauth_callback') is None or not signature_ok(self, params, own, ''):
                    return self.reply(401, 'Invalid signature or consumer')
                token = secrets.token_hex(16)
                request_tokens[token] = [own['oauth_consumer_key'], secrets.token_hex(20),
                                         '%07d' % secrets.randbelow(10 ** 7), None]
                return self.reply(200, urlencode({'oauth_token': token, 'oauth_token_secret': request_tokens[token][1],
                                                  'oauth_callback_confirmed': 'true'}))
            if path == '/oauth/access_token':
                issued = request_tokens.get(own.get('oauth_token'))
                if (issued is None or issued[0] != own.get('oauth_consumer_key')
                        or not signature_ok(self, params, own, issued[1])):
                    return self.reply(401, 'Invalid request token or signature')
                if issued[3] is None or own.get('oauth_verifier') != issued[2]:
                    return self.reply(401, 'Invalid oauth_verifier')
                del request_tokens[own['oauth_token']]
                with open(os.path.join(accounts, 'twitter', issued[3], 'password')) as f:
                    secret = f.read().rstrip('\r\n')
                return self.reply(200, urlencode({'oauth_token': issued[3], 'oauth_token_secret': secret,
                                                  'screen_name': issued[3]}))
        form = dict(parse_qsl(body))
        user, password = form.get('user', ''), form.get('password', '')
        if path == '/oauth/authorize':
            with lock:
                issued = request_tokens.get(form.get('oauth_token'))
                if issued is not None and password_ok('twitter', user, password):
                    issued[3] = user
                    return self.reply(200, '<html><body>Application authorised. Your PIN: <code id="pin">%s</code>'
                                      '</body></html>' % issued[2], 'text/html')
            return self.reply(401, login_page(path, {'oauth_token': form.get('oauth_token', '')},
                                              'Invalid user name or password'), 'text/html')
        if path == '/dialog/oauth' and form.get('redirect_uri'):
            if not password_ok('facebook', user, password):
                return self.reply(401, login_page(path, {k: form.get(k, '') for k in ('client_id', 'redirect_uri')},
                                                  'Invalid user name or password'), 'text/html')
            fragment = urlencode({'access_token': user, 'expires_in': '5183999'})
            return self.reply(302, '', 'text/html', form['redirect_uri'] + '#' + fragment)
        self.reply(404, 'Not found', 'text/plain')

    def do_GET(self):
        parts = urlsplit(self.path)
        query = dict(parse_qsl(parts.query))
        if parts.path == '/oauth/authorize':
            with lock:
                issued = request_tokens.get(query.get('oauth_token'))
            if issued is None:
                return self.reply(404, 'Unknown request token', 'text/plain')
            return self.reply(200, login_page(parts.path, {'oauth_token': query['oauth_token']}), 'text/html')
        if parts.path == '/dialog/oauth':
            if not query.get('client_id') or not query.get('redirect_uri'):
                return self.reply(400, 'client_id and redirect_uri are required', 'text/plain')
            return self.reply(200, login_page(parts.path, {k: query[k] for k in ('client_id', 'redirect_uri')}),
                              'text/html')
        if parts.path in ('/', '/connect/login_success.html'):
            return self.reply(200, '<html><body>Sign-in stand-in</body></html>', 'text/html')
        self.reply(404, 'Not found', 'text/plain')

    def log_message(self, *args):
        pass


def main():
    ap = argparse.ArgumentParser(description=__doc__.split('\n')[0])
    ap.add_argument('--host', default='127.0.0.1')
    ap.add_argument('--port', type=int, default=8790)
    ap.add_argument('--accounts', default=os.environ.get('SCC_CLOUD_ACCOUNTS', ''))
    ap.add_argument('--consumer', action='append', default=[], required=True, help='KEY:SECRET')
    args = ap.parse_args()
    global accounts
    accounts = args.accounts
    for c in args.consumer:
        key, _, secret = c.partition(':')
        consumers[key] = secret
    server = ThreadingHTTPServer((args.host, args.port), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
