#!/usr/bin/env bash
# Once: makes a self-signed certificate for localhost, places it for Mono's HttpListener on port
# 8443 (where stubs/EdiService listens) and has Mono trust it.
set -eu
dir=~/.config/.mono/httplistener
[ -f "$dir/8443.cer" ] && exit 0
mkdir -p "$dir"
tmp=$(mktemp -d)
openssl req -x509 -newkey rsa:2048 -nodes -keyout "$tmp/key.pem" -out "$tmp/cert.pem" -days 365 \
  -subj /CN=localhost -addext subjectAltName=DNS:localhost
openssl x509 -in "$tmp/cert.pem" -outform DER -out "$dir/8443.cer"
openssl rsa -in "$tmp/key.pem" -outform PVK -pvk-none -out "$dir/8443.pvk"
cert-sync --user "$tmp/cert.pem"
rm -r "$tmp"
