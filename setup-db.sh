#!/usr/bin/env bash
# Sets up the databases the uploader needs on this machine, and this user's settings for them:
#  - installs MariaDB when missing, with lower_case_table_names=1 (the code mixes the case of table
#    names), and starts it;
#  - creates the common database (the stand-in for the maker's registration server, in
#    stubs/N1CommonDB) and the private comps database (003_DataAccessLayer/sql), with a login each;
#  - writes the settings the program reads: the registry values (Mono keeps the registry in
#    ~/.mono/registry) that point the common server at this machine, and AppSettings.xml with the
#    local user's sign-in, in "$USERPROFILE" (default $HOME, as the start command sets it).
# Run as root, or as a user who may sudo. Safe to run again: rows already stored are kept.
set -euo pipefail
cd "$(dirname "$0")"

# The local user of the common database, and the two logins (local passwords of this machine's
# server, which listens on 127.0.0.1 only).
WEB_USER=n1local
WEB_PASS=n1local-pass
COMMON_USER=n1common
COMMON_PASS=n1common-local
PRIVATE_DB=n1private
PRIVATE_USER=n1excel
PRIVATE_PASS=n1excel-local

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
$SUDO mariadb "$PRIVATE_DB" < 003_DataAccessLayer/sql/private_schema.sql

# The registry values DataBaseAdmin reads (HKEY_CURRENT_USER\Software\Narrative1), in Mono's format.
reg="$HOME/.mono/registry/CurrentUser/software/narrative1"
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
    local s=$1 n=${#1} out="" i c
    for ((i = 0; i < n; i++)); do
        printf -v c '%d' "'${s:i:1}"
        printf -v c "\\$(printf '%03o' $((c + n)))"
        out+=$c
    done
    out=${out//&/&amp;}; out=${out//</&lt;}; out=${out//>/&gt;}; out=${out//\"/&quot;}
    printf '%s' "$out"
}
settings="${USERPROFILE:-$HOME}/AppData/Roaming/Narrative1"
mkdir -p "$settings"
cat > "$settings/AppSettings.xml" <<XML
<?xml version="1.0" encoding="utf-8"?>
<AppSettings>
  <User UserName="$(encode "$WEB_USER")" Password="$(encode "$WEB_PASS")" Environment="" />
</AppSettings>
XML

echo "setup-db: MariaDB ready; common database N1CommonDB (user $WEB_USER), private database $PRIVATE_DB."
