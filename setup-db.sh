#!/usr/bin/env bash
# Sets up the databases the uploader needs on this machine, and this user's settings for them:
#  - installs MariaDB when missing, with lower_case_table_names=1 (the code mixes the case of table
#    names), and starts it;
#  - creates the common database (the stand-in for the maker's registration server, in
#    stubs/N1CommonDB) and the private comps database (DataAccessLayer/sql), with a login each;
#  - writes the settings the program reads: the registry values (Mono keeps the registry in
#    ~/.mono/registry) that point the common server at this machine, and AppSettings.xml with the
#    local user's sign-in, in "$USERPROFILE" (default $HOME, as the start command sets it).
#  - does the same for the tests' own user, private database (n1test) and profile folder
#    (tests/profile), so that a test run leaves this user's data as it was.
# Run it as the user who runs the program (the settings go into that user's home); it uses sudo
# itself for the rest when not run as root. Safe to run again: rows already stored are kept.
set -euo pipefail
cd "$(dirname "$0")"

# The login of the common database (a local password of this machine's server, which listens on
# 127.0.0.1 only).
COMMON_USER=n1common
COMMON_PASS=n1common-local

SUDO=""
[ "$(id -u)" -eq 0 ] || SUDO=sudo

# The setting must be in place before the server first starts (and so before the package is
# installed, which initialises the data directory).
CONF=/etc/mysql/mariadb.conf.d/60-excel-uploader.cnf
CONF_TEXT=$'[mysqld]\n# Excel uploader: its SQL names tables in mixed case.\nlower_case_table_names = 1'
conf_changed=0
if [ "$(cat "$CONF" 2>/dev/null)" != "$CONF_TEXT" ]; then
    $SUDO mkdir -p "$(dirname "$CONF")"
    printf '%s\n' "$CONF_TEXT" | $SUDO tee "$CONF" >/dev/null
    conf_changed=1
fi

if ! dpkg-query -W -f='${Status}' mariadb-server 2>/dev/null | grep -q 'install ok installed'; then
    $SUDO apt-get update -qq
    $SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi

if $SUDO mariadb-admin ping >/dev/null 2>&1; then
    [ "$conf_changed" -eq 0 ] || $SUDO service mariadb restart >/dev/null
elif ! $SUDO service mariadb start >/dev/null; then
    # A data directory made without the setting may keep the server from starting. It is made
    # again only when it holds no database of its own yet; the old one is moved aside.
    datadir=/var/lib/mysql
    if [ -n "$($SUDO find "$datadir" -mindepth 1 -maxdepth 1 -type d ! -name mysql ! -name performance_schema ! -name sys)" ]; then
        echo "setup-db: MariaDB does not start, and $datadir holds databases: not touching it." >&2
        exit 1
    fi
    echo "setup-db: MariaDB does not start; initialising $datadir again with lower_case_table_names=1." >&2
    $SUDO mv "$datadir" "$datadir.before-excel-uploader.$(date +%s)"
    $SUDO mariadb-install-db --user=mysql --datadir="$datadir" >/dev/null
    $SUDO service mariadb start >/dev/null
fi
if [ "$($SUDO mariadb -N -e 'SELECT @@lower_case_table_names')" != 1 ]; then
    echo "setup-db: the server does not run with lower_case_table_names=1." >&2
    exit 1
fi

# Loads one user of the common database, with a private database and a login of its own, and
# writes its settings: the registry under HOME_DIR, AppSettings.xml under PROFILE_DIR (USERPROFILE).
# setup_user WEB_USER WEB_PASS PRIVATE_DB PRIVATE_USER PRIVATE_PASS HOME_DIR PROFILE_DIR
setup_user() {
local WEB_USER=$1 WEB_PASS=$2 PRIVATE_DB=$3 PRIVATE_USER=$4 PRIVATE_PASS=$5 home=$6 profile=$7
# Databases and logins (a TCP login from 127.0.0.1 may be matched as localhost, so both).
{
    echo "CREATE DATABASE IF NOT EXISTS \`$PRIVATE_DB\` CHARACTER SET utf8mb4;"
    for host in localhost 127.0.0.1; do
        echo "CREATE USER IF NOT EXISTS '$COMMON_USER'@'$host' IDENTIFIED BY '$COMMON_PASS';"
        echo "ALTER USER '$COMMON_USER'@'$host' IDENTIFIED BY '$COMMON_PASS';"
        echo "GRANT SELECT, EXECUTE ON N1CommonDB.* TO '$COMMON_USER'@'$host';"
        echo "CREATE USER IF NOT EXISTS '$PRIVATE_USER'@'$host' IDENTIFIED BY '$PRIVATE_PASS';"
        echo "ALTER USER '$PRIVATE_USER'@'$host' IDENTIFIED BY '$PRIVATE_PASS';"
        echo "GRANT ALL PRIVILEGES ON \`$PRIVATE_DB\`.* TO '$PRIVATE_USER'@'$host';"
    done
} | $SUDO mariadb
{
    echo "SET @WebUserName = '$WEB_USER', @WebUserPwd = '$WEB_PASS', @DbServerName = '127.0.0.1', @DbServerPort = '3306',"
    echo "    @DbDatabase = '$PRIVATE_DB', @DbLoginName = '$PRIVATE_USER', @DbLoginPassword = '$PRIVATE_PASS';"
    cat stubs/N1CommonDB/common_schema.sql
} | $SUDO mariadb
$SUDO mariadb "$PRIVATE_DB" < DataAccessLayer/sql/private_schema.sql

# The registry values DataBaseAdmin reads (HKEY_CURRENT_USER\Software\Narrative1), in Mono's format.
reg="$home/.mono/registry/CurrentUser/software/narrative1"
mkdir -p "$reg"
cat > "$reg/values.xml" <<XML
<values>
<value name="CommonDBServer"
type="string">127.0.0.1</value>
<value name="CommonDBUser"
type="string">$COMMON_USER</value>
<value name="CommonDBPassword"
type="string">$COMMON_PASS</value>
</values>
XML

# AppSettings.xml: the sign-in DataBaseHandler.CheckCommonDBConnection reads, in the form its
# Decrypt reverses (each character shifted up by the length of the value).
encode() {
    shopt -u patsub_replacement 2>/dev/null || true  # "&" in a replacement is literal
    local s=$1 n=${#1} out="" i c
    for ((i = 0; i < n; i++)); do
        printf -v c '%d' "'${s:i:1}"
        printf -v c "\\$(printf '%03o' $((c + n)))"
        out+=$c
    done
    out=${out//&/&amp;}; out=${out//</&lt;}; out=${out//>/&gt;}; out=${out//\"/&quot;}
    printf '%s' "$out"
}
settings="$profile/AppData/Roaming/Narrative1"
mkdir -p "$settings"
cat > "$settings/AppSettings.xml" <<XML
<?xml version="1.0" encoding="utf-8"?>
<AppSettings>
  <User UserName="$(encode "$WEB_USER")" Password="$(encode "$WEB_PASS")" Environment="" />
</AppSettings>
XML

}

# The program's local user, with this user's settings (USERPROFILE defaults to $HOME, as the start
# command sets it), and the tests' user, with the tests' own profile folder that test.sh points
# the test run at.
setup_user n1local n1local-pass n1private n1excel n1excel-local "$HOME" "${USERPROFILE:-$HOME}"
setup_user n1test n1test-pass n1test n1tester n1tester-local "$PWD/tests/profile" "$PWD/tests/profile"

echo "setup-db: MariaDB ready; common database N1CommonDB with users n1local (private database n1private) and n1test (n1test, for the tests)."
