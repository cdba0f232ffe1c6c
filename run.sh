#!/usr/bin/env bash
# The project's commands: ./run.sh build | test | start [file.xcp|file.xcd] [OnlyDownload|OnlyUpload|TestMode]
# On a machine without a display, test and start run under Xvfb with matchbox-window-manager.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

display() {
  [ -n "${DISPLAY:-}" ] && return
  local n=99
  while [ -e /tmp/.X11-unix/X$n ] || [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 &
  XVFB_PID=$!
  export DISPLAY=:$n
  for _ in $(seq 50); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.1; done
  matchbox-window-manager -use_titlebar no >/dev/null 2>&1 &
  WM_PID=$!
  trap 'kill $WM_PID $XVFB_PID 2>/dev/null || true' EXIT
  sleep 0.5
}

case "${1:-}" in
  build)
    dotnet build PeltaRo.slnx -nologo -v q ;;
  test)
    display
    dotnet test tests -nologo --logger "console;verbosity=normal" ;;
  start)
    shift
    display
    mono PeltaRoXCPApp/bin/Debug/net48/PeltaRo.XCPApp.exe "$@" ;;
  *)
    echo "usage: $0 build | test | start [file.xcp|file.xcd] [OnlyDownload|OnlyUpload|TestMode]"; exit 2 ;;
esac
