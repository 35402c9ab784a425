#!/bin/bash
# Builds the program and assembles the served site: ./build.sh [OUTPUT]   (default out/site)
# Tracked markup, config and templates come from 004_Valmebex/site; files the site changed itself
# (web.config after install, edited templates, uploads) are kept when newer.
set -e
cd "$(dirname "$0")"
OUT="${1:-out/site}"
dotnet build Valmebex.csproj -c Release -o out/bin -nologo -v q
mkdir -p "$OUT/bin"
cp -ru 004_Valmebex/site/. "$OUT/"
cp -u out/bin/*.dll "$OUT/bin/"
echo "built: $OUT"
