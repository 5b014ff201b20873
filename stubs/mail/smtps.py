#!/usr/bin/python3
# Stand-in for a mail provider's SMTPS submission server (implicit TLS, AUTH PLAIN/LOGIN),
# used by the e-mail jobs (012, 014). It checks logins against dovecot's passwd-file and
# delivers each accepted message into the Maildir of every recipient that has an account there,
# so the dovecot IMAPS server sees it. Usage: smtps.py HOST PORT CERT KEY USERS HOMES UID GID
import mailbox, os, signal, ssl, sys
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

host, port, cert, key, users_file, homes, uid, gid = sys.argv[1:9]

def accounts():
    with open(users_file) as f:
        return dict(line.strip().split(":")[0:2] for line in f if ":" in line)

def authenticator(server, session, envelope, mechanism, auth_data):
    user, pwd = auth_data.login.decode(), auth_data.password.decode()
    return AuthResult(success=accounts().get(user) == "{PLAIN}" + pwd, handled=False)

class Deliver:
    async def handle_RCPT(self, server, session, envelope, address, rcpt_options):
        if "@" not in address:
            return "501 5.1.3 Bad recipient address syntax"
        envelope.rcpt_tos.append(address)
        return "250 OK"

    async def handle_DATA(self, server, session, envelope):
        known = accounts()
        for rcpt in envelope.rcpt_tos:
            if rcpt.lower() not in known:
                continue
            path = os.path.join(homes, rcpt.lower(), "Maildir")
            box = mailbox.Maildir(path, create=True)
            box.add(envelope.original_content)
            for root, dirs, files in os.walk(path):
                for n in dirs + files:
                    os.chown(os.path.join(root, n), int(uid), int(gid))
            os.chown(path, int(uid), int(gid))
        return "250 OK"

ctx = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
ctx.load_cert_chain(cert, key)
controller = Controller(Deliver(), hostname=host, port=int(port), ssl_context=ctx,
                        authenticator=authenticator, auth_required=True, auth_require_tls=False)
controller.start()
print("SMTPS listening on %s:%s" % (host, port), flush=True)
try:
    signal.pause()
finally:
    controller.stop()
