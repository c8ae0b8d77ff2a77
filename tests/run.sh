#!/bin/sh
# Runs the built launcher under Mono in a temporary HOME, with recording browser stand-ins.
[ -n "${DISPLAY:-}" ] || exec xvfb-run -a sh "$0"
T=$(mktemp -d); D="$T/the program"; P="$T/pf86"
export HOME="$T/home" MONO_IOMAP=all; L="$HOME/.local/share"
cp -r bin/Debug/net48 "$D"; cd "$T"
pass=0; fail=0
check() { if [ "$2" = "$3" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL $1: got '$2', want '$3'"; fi; }
browser() { mkdir -p "${2%/*}"; printf '#!/bin/sh\necho %s "$@" >> "%s/log"\n' "$1" "$T" > "$2"; chmod +x "$2"; }
launch() { rm -f log; env "ProgramFiles(x86)=$P" mono "$D/Launcher.exe"; sleep 2; cat log 2>/dev/null; }
dialog() {
  rm -f log; env "ProgramFiles(x86)=$P" mono "$D/Launcher.exe" & pid=$!
  timeout 30 xdotool search --sync --name "Image to PDF" >/dev/null && echo dialog
  kill $pid 2>/dev/null; wait $pid 2>/dev/null; cat log 2>/dev/null
}

browser edge "$P/Microsoft/Edge/Application/msedge.exe"
browser chrome "$P/Google/Chrome/Application/chrome.exe"
browser brave "$L/BraveSoftware/Brave-Browser/Application/brave.exe"
check "app window in Edge first" "$(launch)" "edge --app=file://$T/the%20program/app/index.html --window-size=1150,860 --no-first-run --no-default-browser-check"
chmod -x "$P/Microsoft/Edge/Application/msedge.exe"
check "Edge that cannot start falls through" "$(launch | cut -d' ' -f1)" chrome

mv "$D/app" "$T/app"
check "missing app folder" "$(dialog)" dialog
mv "$T/app" "$D/app"

rm -rf "$P" "$L"
check "no browser: error dialog" "$(dialog)" dialog

rm -rf "$T"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
