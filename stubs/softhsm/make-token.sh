#!/bin/bash
# Stands in for the smart card: a SoftHSM2 token holding an RSA 2048 key and its self-signed
# X.509 certificate under one CKA_ID; with --notary LICENCE also a notary card whose certificate's
# subjectAltName directoryName has OU "כרטיס נוטריון LICENCE".
# Usage: make-token.sh [--notary LICENCE] [FOLDER]   (FOLDER defaults to /tmp/security-softhsm)
# Prints the export lines the programs need. Re-running remakes the tokens from scratch.
# Each card's key and certificate is also written as a PKCS#12 beside the tokens (FOLDER/card.p12,
# with --notary FOLDER/notary.p12; password the PIN) for the SmartSign server and SecureLogic
# stand-ins; Mono reads only the old PKCS#12 encryption.
set -e
LICENCE=
if [ "$1" = "--notary" ]; then LICENCE=$2; shift 2; fi
DIR=$(realpath -m "${1:-/tmp/security-softhsm}")
MODULE=/usr/lib/softhsm/libsofthsm2.so
PIN=1234
SOPIN=12345678
rm -rf "$DIR/tokens" "$DIR/work"
mkdir -p "$DIR/tokens" "$DIR/work"
printf 'directories.tokendir = %s/tokens\nobjectstore.backend = file\nlog.level = ERROR\n' "$DIR" > "$DIR/softhsm2.conf"
export SOFTHSM2_CONF="$DIR/softhsm2.conf"
W="$DIR/work"

# make_card LABEL SUBJECT [EXTRA-CONFIG]: the certificate's extensions are those of [ext] below.
make_card()
{
    local key="$W/$1.key" cert="$W/$1.der"
    printf '[req]\ndistinguished_name = dn\n[dn]\n[ext]\nkeyUsage = critical,digitalSignature,nonRepudiation\nbasicConstraints = CA:FALSE\n%s\n' "$3" > "$W/$1.cnf"
    softhsm2-util --init-token --free --label "$1" --so-pin $SOPIN --pin $PIN > /dev/null
    openssl genpkey -algorithm RSA -pkeyopt rsa_keygen_bits:2048 -out "$key" 2> /dev/null
    openssl req -new -x509 -utf8 -key "$key" -subj "$2" -days 3650 -outform DER -out "$cert" -config "$W/$1.cnf" -extensions ext
    softhsm2-util --import "$key" --token "$1" --label "$1 key" --id 01 --pin $PIN > /dev/null
    pkcs11-tool --module $MODULE --token-label "$1" --login --pin $PIN \
        --write-object "$cert" --type cert --id 01 --label "$1 certificate" > /dev/null
}

make_card "Security Test Card" "/CN=Test Signer/O=Security Test/C=IL"
if [ -n "$LICENCE" ]; then
    # GeneralName directoryName is [4] EXPLICIT Name; the OU is written as UTF-8.
    make_card "Security Notary Card" "/CN=Test Notary/O=Security Test/C=IL" "2.5.29.17 = ASN1:SEQUENCE:san
[san]
dir = EXPLICIT:4C,SEQUENCE:name
[name]
cn = SET:cn
ou = SET:ou
[cn]
atv = SEQUENCE:cnatv
[cnatv]
type = OID:commonName
value = FORMAT:UTF8,UTF8String:Test Notary
[ou]
atv = SEQUENCE:ouatv
[ouatv]
type = OID:organizationalUnitName
value = FORMAT:UTF8,UTF8String:כרטיס נוטריון $LICENCE"
fi

# p12 NAME LABEL: the card LABEL's key and certificate as FOLDER/NAME.p12.
p12()
{
    openssl x509 -inform DER -in "$W/$2.der" -out "$W/$2.pem"
    openssl pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 \
        -inkey "$W/$2.key" -in "$W/$2.pem" -passout pass:$PIN -out "$DIR/$1.p12"
    echo "# PKCS#12 (password $PIN): $DIR/$1.p12"
}

p12 card "Security Test Card"
if [ -n "$LICENCE" ]; then p12 notary "Security Notary Card"; fi
rm -f "$W"/*.key
pkcs11-tool --module $MODULE --list-token-slots 2>/dev/null | grep -E "token label|serial num" | sed 's/^ */# /'
echo "export SOFTHSM2_CONF=$SOFTHSM2_CONF"
echo "export PKCS11_MODULE=$MODULE"
