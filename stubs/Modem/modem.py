#!/usr/bin/env python3
"""Stand-in for the GSM modem's serial port: a pseudo-terminal that answers AT commands.

    python3 modem.py <table.json>

The table maps a command line (as sent, without its CR) to the lines the modem answers, e.g.
{"AT": ["OK"], "AT+CSQ": ["+CSQ: 23,99", "OK"]}; a command not in the table is answered
"ERROR". Like a modem with echo on, the command comes back first, then each answer line as
CR LF <line> CR LF. The terminal's path is printed on the first line of stdout; the kiosk
opens it as its serial port. Runs until killed or stdin closes.
"""
import json
import os
import select
import sys
import tty


def main():
    with open(sys.argv[1], encoding="utf-8") as f:
        table = json.load(f)
    master, slave = os.openpty()
    tty.setraw(slave)
    print(os.ttyname(slave), flush=True)

    pending = b""
    while True:
        ready, _, _ = select.select([master, sys.stdin], [], [])
        if sys.stdin in ready and not sys.stdin.buffer.read1(1024):
            return
        if master not in ready:
            continue
        pending += os.read(master, 1024)
        while b"\r" in pending:
            line, pending = pending.split(b"\r", 1)
            command = line.strip(b"\n").decode("utf-8", "replace")
            if not command:
                continue
            answer = table.get(command, ["ERROR"])
            reply = command + "\r" + "".join("\r\n%s\r\n" % a for a in answer)
            os.write(master, reply.encode("utf-8"))


if __name__ == "__main__":
    main()
