# Sourced by stubs/start and tests/run: lays out the stand-ins and points the program at them.
# A run folder of its own holds the licence data (XDG_DATA_HOME), the temp folder that the clean
# job empties (TMPDIR), AnyDesk's system.conf with an ID drawn for the run (XDG_CONFIG_HOME) and
# the stand-ins' log; the licence server stand-in runs on a free loopback port until the shell exits.
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
bash "$root/stubs/windows/setup"
run=$(mktemp -d)
mkdir -p "$run/data" "$run/tmp" "$run/config/AnyDesk"
echo "ad.anynet.id=$(shuf -i 100000000-999999999 -n 1)" > "$run/config/AnyDesk/system.conf"
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 "$root/stubs/license_server.py" "$port" &
server=$!
trap 'kill $server 2>/dev/null; rm -rf "$run"' EXIT
until python3 -c "import socket; socket.create_connection(('127.0.0.1', $port), 1)" 2>/dev/null; do sleep 0.2; done

export XDG_DATA_HOME="$run/data" XDG_CONFIG_HOME="$run/config" TMPDIR="$run/tmp" ASISTENTIT_STUB_LOG="$run/stub.log"
export ASISTENTIT_LICENSE_URL="http://127.0.0.1:$port" ASISTENTIT_PING_HOST=127.0.0.1
export PATH="$root/stubs/windows/bin:$PATH" MONO_IOMAP=all
# The restart job calls shutdown: never let it reach the machine's own.
[ "$(command -v shutdown)" = "$root/stubs/windows/bin/shutdown" ] || { echo "stubs/windows/bin/shutdown is not first on PATH" >&2; exit 1; }
