#!/bin/sh
# Builds the program and starts it under X, with its stand-ins (see the README):
# - the USB drive: the folder build/Devices/USB1 (made here); make build/Devices/USB2 while the
#   program runs to plug a second drive in, remove it to pull the drive out;
# - the cloud accounts: a copy of stubs/accounts in build/Accounts ($SCC_CLOUD_ACCOUNTS);
# - the Twitter and Facebook sign-in (stubs/signin, port 8790) and the YouTube site (stubs/youtube,
#   ports 8125-8127), stopped when the program ends; after an update they stay while the stand-in
#   installer (given the program's path) and the program it starts again run.
# Arguments go to the program (e.g. Minimized). Without a display the program runs under Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build CloudCatcher.slnx
mkdir -p build/Devices/USB1
[ -d build/Accounts ] || cp -r stubs/accounts build/Accounts
SCC_CLOUD_ACCOUNTS="$PWD/build/Accounts"
export SCC_CLOUD_ACCOUNTS
python3 stubs/signin/signin.py --port 8790 --consumer stand-in-consumer-key:stand-in-consumer-secret > /dev/null &
SIGNIN=$!
mono build/YouTubeSite.exe http://localhost:8125/ http://localhost:8126/ http://localhost:8127/ "$SCC_CLOUD_ACCOUNTS" > /dev/null &
YOUTUBE=$!
trap 'while pgrep -f "$(pwd -P)/SelleTor.CloudCatcher.exe" > /dev/null; do sleep 1; done; kill $SIGNIN $YOUTUBE' EXIT
cd build
if [ -n "$DISPLAY" ]; then
    mono SelleTor.CloudCatcher.exe "$@"
else
    xvfb-run -a -s "-screen 0 1280x1024x24" mono SelleTor.CloudCatcher.exe "$@"
fi
