#!/bin/bash
# Test Active Directory domain for runs and tests: Samba's AD domain controller (Debian packages
# samba, samba-ad-dc, samba-ad-provision; this script installs nothing).
#
#   scripts/test-domain.sh [--foreground] [--dir DIR] [OUTDIR ...]   provision (once), start, seed, write scope settings
#   scripts/test-domain.sh --stop [--dir DIR]                          stop the domain controller started here
#
# The domain ADNM.TEST is provisioned into DIR (default /tmp/adnm-test-domain) and served on 127.0.0.1
# (LDAP on port 389). Each OUTDIR (a folder holding the built CommonLib.dll and GeneralLib.dll, e.g. out/
# or tests/bin/) gets Configurations/CommonSettings.xml with a scope for the domain, written through
# CommonLib's own CommonSettings/ScopeManagement (scripts/write-scope.cs). DIR/domain.env holds the
# variables that tell the System.DirectoryServices stand-in which domain this machine belongs to:
#   . DIR/domain.env
set -e
DIR=/tmp/adnm-test-domain
FOREGROUND=0
STOP=0
OUTDIRS=()
while [ $# -gt 0 ]; do
    case "$1" in
        --foreground) FOREGROUND=1 ;;
        --stop) STOP=1 ;;
        --dir) DIR="$2"; shift ;;
        *) OUTDIRS+=("$1") ;;
    esac
    shift
done

REALM=ADNM.TEST
DOMAIN=ADNM
DNSNAME=adnm.test
BASEDN="DC=adnm,DC=test"
ADMINPASS='Adnm-Test-Pass1'
USERPASS='Adnm-User-Pass1'
CONF="$DIR/etc/smb.conf"
HERE="$(cd "$(dirname "$0")" && pwd)"

if [ "$STOP" = 1 ]; then
    if [ -f "$DIR/samba.pid" ] && kill -0 "$(cat "$DIR/samba.pid")" 2>/dev/null; then
        kill "$(cat "$DIR/samba.pid")"
        echo "Stopped the test domain controller ($(cat "$DIR/samba.pid"))."
    fi
    rm -f "$DIR/samba.pid"
    exit 0
fi

ldap_answers() {
    samba-tool user list -H ldap://127.0.0.1 -U "Administrator%$ADMINPASS" >/dev/null 2>&1
}

if [ ! -f "$CONF" ]; then
    echo "Provisioning $REALM into $DIR ..."
    mkdir -p "$DIR"
    samba-tool domain provision --realm=$REALM --domain=$DOMAIN --adminpass="$ADMINPASS" \
        --server-role=dc --dns-backend=NONE --targetdir="$DIR" \
        --option="interfaces = lo" --option="bind interfaces only = yes" >"$DIR/provision.log" 2>&1
    # Simple binds over plain LDAP are refused otherwise.
    sed -i 's/^\[global\]$/[global]\n\tldap server require strong auth = no/' "$CONF"
fi

cat >"$DIR/domain.env" <<ENV
export ADNM_DOMAIN=$DNSNAME
export ADNM_DOMAIN_CONTROLLER=127.0.0.1
export ADNM_DOMAIN_USER=Administrator@$DNSNAME
export ADNM_DOMAIN_PASSWORD='$ADMINPASS'
ENV

if ! ldap_answers; then
    if [ "$FOREGROUND" = 1 ]; then
        samba -s "$CONF" -i -M single &
    else
        setsid nohup samba -s "$CONF" -i -M single >"$DIR/samba.log" 2>&1 < /dev/null &
    fi
    echo $! >"$DIR/samba.pid"
    for i in $(seq 1 60); do
        ldap_answers && break
        kill -0 "$(cat "$DIR/samba.pid")" 2>/dev/null || { cat "$DIR/samba.log"; echo "samba stopped" >&2; exit 1; }
        sleep 1
    done
    ldap_answers || { echo "LDAP on 127.0.0.1 does not answer" >&2; exit 1; }
fi
echo "$REALM answers LDAP on 127.0.0.1 (pid $(cat "$DIR/samba.pid" 2>/dev/null))."

if [ ! -f "$DIR/seeded" ]; then
    L=(-H ldap://127.0.0.1 -U "Administrator%$ADMINPASS")
    samba-tool ou create "OU=ADNM Test,$BASEDN" "${L[@]}"
    samba-tool ou create "OU=Moved,OU=ADNM Test,$BASEDN" "${L[@]}"
    for u in testuser1 testuser2 testuser3; do
        samba-tool user create $u "$USERPASS" --userou="OU=ADNM Test" "${L[@]}"
    done
    samba-tool group add "Test Group" --groupou="OU=ADNM Test" "${L[@]}"
    samba-tool computer create TESTPC01 --computerou="OU=ADNM Test" "${L[@]}"; echo
    touch "$DIR/seeded"
fi

for out in "${OUTDIRS[@]}"; do
    csharp -r:"$out/GeneralLib.dll" -r:"$out/CommonLib.dll" -r:System.Xml.Linq \
        "$HERE/write-scope.cs" -- "$out" "$DNSNAME" "$BASEDN" "127.0.0.1" "Administrator@$DNSNAME" "$ADMINPASS"
done

if [ "$FOREGROUND" = 1 ] && jobs %1 >/dev/null 2>&1; then
    trap 'kill "$(cat "$DIR/samba.pid")"; rm -f "$DIR/samba.pid"' INT TERM
    echo "Serving $REALM on 127.0.0.1 in the foreground (Ctrl-C stops it)."
    wait
fi
