#!/bin/bash
# Starts the cutting manager (bin/FustellatoreBobine.exe) with its plotters replaced by stand-ins:
# a socat pty pair per plotter, plotter.py on the device end, the CM on the other end through
# ptyioctl.so (LD_PRELOAD), with MONO_IOMAP=all under xvfb-run (or on $DISPLAY when one is set).
# The ports of the pairs are written into bin/Data/Double plotter settings.txt.
#   DOUBLE=ON|OFF  one or two plotters (default: as the settings file says)
#   NO_ANSWER=2    no stand-in on that plotter's port (a port that does not answer)
#   PLOTTER_DIR    where the ptys and the logs go (default /tmp/lf-plotter): plotterN.log holds
#                  the commands received; write lines to plotterN.log.send to send them to the CM
here=$(cd "$(dirname "$0")" && pwd)
bin=$(cd "$here/../../bin" && pwd)
run=${PLOTTER_DIR:-/tmp/lf-plotter}
settings="$bin/Data/Double plotter settings.txt"
mkdir -p "$run"
[ "$here/ptyioctl.so" -nt "$here/ptyioctl.c" ] || gcc -shared -fPIC -O2 -o "$here/ptyioctl.so" "$here/ptyioctl.c" -ldl || exit 1
double=${DOUBLE:-$(grep -q 'DOUBLE PLOTTERS.*: *ON' "$settings" 2>/dev/null && echo ON || echo OFF)}
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
for i in 1 2; do
    rm -f "$run/cm$i" "$run/plotter$i"
    socat -d -d pty,raw,echo=0,link="$run/cm$i" pty,raw,echo=0,link="$run/plotter$i" 2>"$run/socat$i.log" &
    pids+=($!)
done
for i in 1 2; do
    while [ ! -e "$run/plotter$i" ]; do sleep 0.1; done
    if [ "${NO_ANSWER:-}" != "$i" ]; then
        python3 "$here/plotter.py" "$run/plotter$i" "LF20000$i" "$run/plotter$i.log" &
        pids+=($!)
    fi
done
printf '_DOUBLE PLOTTERS (ON/OFF): %s\r\n_PRIMARY PLOTTER PORT: %s\r\n_SECONDARY PLOTTER PORT: %s\r\n' "$double" "$run/cm1" "$run/cm2" > "$settings"
cd "$bin"
if [ -n "${DISPLAY:-}" ]; then
    LD_PRELOAD="$here/ptyioctl.so" MONO_IOMAP=all mono FustellatoreBobine.exe
else
    MONO_IOMAP=all xvfb-run -a env LD_PRELOAD="$here/ptyioctl.so" mono FustellatoreBobine.exe
fi
