#!/usr/bin/env python3
"""Stand-in for the radio, a device these machines lack: not the radio itself.

python3 stubs/radio.py LINK IMAGE opens a pseudo-terminal pair, makes LINK a symlink to its
terminal end and, on the other end, answers the programming protocol from and into the radio's
memory, loaded from IMAGE (0x0670 bytes; a missing file gives a pattern of this radio's own,
saved to IMAGE at once). After the 'E' that ends a write it saves IMAGE. It serves until killed.

The protocol: "CONNECT" is answered 0x06; 'R' AddrH AddrL n is answered 'W' AddrH AddrL n and
the n bytes at that address; 'W' AddrH AddrL n and n bytes are stored and answered 0x06.
"""
import os
import random
import sys
import tty

SIZE = 0x0670
ACK = b"\x06"


def command_length(data):
    """Length of the whole command that data starts with: 0 while it is still coming in, 1 for
    a byte that starts none."""
    if data[:1] == b"C":
        if not b"CONNECT".startswith(data[:7]):
            return 1
        return 7 if len(data) >= 7 else 0
    if data[:1] in (b"R", b"W"):
        if len(data) < 4:
            return 0
        length = 4 + (data[3] if data[:1] == b"W" else 0)
        return length if len(data) >= length else 0
    return 1


def save(image, memory):
    with open(image, "wb") as f:
        f.write(memory)


def main(link, image):
    try:
        with open(image, "rb") as f:
            memory = bytearray(f.read(SIZE))
    except FileNotFoundError:
        # A header every stand-in shares, then bytes of this radio's own.
        memory = bytearray(b"RADIO STAND-IN\0\0" + random.Random(image).randbytes(SIZE - 16))
        save(image, memory)
    master, terminal = os.openpty()
    tty.setraw(terminal)  # the terminal's end stays open here, so the program can reopen it
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(terminal), link)
    data, written = b"", False
    while True:
        data += os.read(master, 4096)
        while data and (length := command_length(data)):
            cmd, data = data[:length], data[length:]
            addr = int.from_bytes(cmd[1:3], "big")
            if cmd == b"CONNECT":
                os.write(master, ACK)
            elif cmd[:1] == b"R":
                os.write(master, b"W" + cmd[1:4] + memory[addr:addr + cmd[3]])
            elif cmd[:1] == b"W":
                memory[addr:addr + cmd[3]] = cmd[4:]
                written = True
                os.write(master, ACK)
            elif cmd == b"E" and written:
                save(image, memory)
                written = False


if __name__ == "__main__":
    main(sys.argv[1], sys.argv[2])
