#!/usr/bin/env python3
"""Device stand-in: series 92 and ES-C transducers on an RS-485 line, for running Scanner here.

A transducer is a device and is not rebuilt: this plain stand-in opens a pseudo-terminal, links it
under the name given (for example COM7 in the folder Scanner is started from) and serves the
devices named on the command line over Modbus RTU, with the register map that DevInfoReader,
DevInfoWriter and Series92Helper use. A device answers only requests for its own number sent at
its own speed (the baud rate Scanner set on the line); every answer comes from its state, which
writes change, and its measured value drifts with time.

    python3 device.py COM7 5:9600:ЦА9254 12:19200:ЦЛ9249

Each device is NUMBER:SPEED:NAME, NAME a model that Series92Helper knows. Models 49 and 58 have no
name register and are told by the capability byte. Mono needs ptyfix.so (beside this file) in
LD_PRELOAD to open the line.
"""
import math
import os
import pty
import re
import select
import signal
import struct
import sys
import termios
import time
import tty

# A device keeps its speed as an index into this list, as DevInfoWriter sends it.
SPEEDS = [1200, 2400, 4800, 9600, 19200, 28800, 38400, 57600, 115200]
BAUDS = {getattr(termios, "B%d" % s): s for s in SPEEDS if hasattr(termios, "B%d" % s)}
# High bits of the capability byte that tell the model, as Series92Helper.GetDeviceName reads them.
FAMILY = {"54": 0x80, "55": 0x80, "56": 0x04, "57": 0x04, "58": 0x40, "59": 0x20, "60": 0x10, "49": 0x30}
RELAYS, ANALOG_OUTPUT, INDICATOR = 0x08, 0x02, 0x01


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def digits(text, length):
    """Unpacked BCD, one digit a byte."""
    return [int(c) for c in text.rjust(length, "0")[-length:]]


def bcd_value(cells, point_position=None):
    text = "".join(str(d) for d in cells)
    return int(text) if point_position is None else float(text[:point_position + 1] + "." + text[point_position + 1:])


class Device:
    def __init__(self, number, speed, name):
        self.number, self.speed, self.name = number, speed, name
        self.model = re.search(r"\d+", name).group()[-2:]
        self.capability = FAMILY[self.model] | RELAYS | ANALOG_OUTPUT | INDICATOR
        self.serial = 23000000 + number
        self.started = time.time()
        if self.model == "49":
            # brightness, point, maximum, four thresholds with signs, display time, relay delay
            self.block = [15, 1] + digits("1000", 4) + (digits("80", 3) + [0] + digits("20", 3) + [0]) * 2
            self.relays = 4
        elif self.model == "58":
            # brightness, point, thresholds in Hz, display time, relay delay
            self.block = [15, 1] + digits("5100", 4) + digits("4900", 4)
            self.relays = 2
        else:
            self.block = [15, 1] + digits("1000", 4) + digits("80", 3) + [0] + digits("20", 3) + [0]
            self.relays = 2
            # maximum, sensitivity x100, indicator type, analog output type, minimum
            self.extended = {0x51: 1000, 0x5D: 50, 0x5E: 1, 0x5F: 1, 0x60: 0}
        self.block += digits("0200", 4) + digits("0100", 4) + [SPEEDS.index(speed), number]

    def raw(self, channel):
        """Measured value in counts: full scale 5000 (50000 for the frequency meter)."""
        phase = math.sin((time.time() - self.started) / 3 + channel)
        return int(50000 + 500 * phase) if self.model == "58" else int(2500 + 2000 * phase)

    def relay_states(self):
        if self.model == "58":
            frequency = self.raw(0) / 1000.0
            return [frequency > bcd_value(self.block[2:6], 1), frequency < bcd_value(self.block[6:10], 1)]
        states = []
        for channel in range(self.relays // 2):
            percent = self.raw(channel) / 50.0
            up, down = self.block[6 + 8 * channel:10 + 8 * channel], self.block[10 + 8 * channel:14 + 8 * channel]
            states += [percent > bcd_value(up[:3]) * (-1 if up[3] else 1),
                       percent < bcd_value(down[:3]) * (-1 if down[3] else 1)]
        return states

    def displayed_value(self):
        low, high = self.extended[0x60], self.extended[0x51]
        return low + (high - low) * self.raw(0) / 5000.0

    def holding(self, address):
        if address < len(self.block) // 2:
            return (self.block[2 * address] << 8) | self.block[2 * address + 1]
        if self.model in ("49", "58"):
            return None
        if address in self.extended:
            return self.extended[address]
        if address in (0x3003, 0x3004):
            return self.serial & 0xFFFF if address == 0x3003 else self.serial >> 16
        if 0x5000 <= address <= 0x5007:
            text = (self.name + ".12").encode("koi8-r").ljust(16, b" ")[:16]
            return (text[2 * (address - 0x5000)] << 8) | text[2 * (address - 0x5000) + 1]
        return None

    def input(self, address):
        if address == 0:
            return self.capability << 8
        if address == 1 or (address == 2 and self.model == "49"):
            return self.raw(address - 1) & 0xFFFF
        if address in (0x50, 0x51) and self.model not in ("49", "58"):
            word = struct.unpack("<I", struct.pack("<f", self.displayed_value()))[0]
            return word & 0xFFFF if address == 0x50 else word >> 16
        return None

    def coil(self, address):
        return self.relay_states()[address] if address < self.relays else None

    def write(self, address, value):
        """Function 6. Returns True to echo, False for no answer, or an exception code."""
        position, high, low = address // 0x0101, value >> 8, value & 0xFF
        if address % 0x0101 == 0 and position < len(self.block):
            if high == low:
                # The last write of a save: the byte stands in both halves, and the device takes on
                # the speed index and number of its block without answering.
                self.block[position] = low
                self.speed, self.number = SPEEDS[self.block[-2]], self.block[-1]
                return False
            if high == 0xFF or (high == 0xFE and low == 0xFF):
                self.block[position] = low
                return True
            return 3
        if self.model not in ("49", "58") and address in self.extended:
            self.extended[address] = value - 0x10000 if value >= 0x8000 and address in (0x51, 0x60) else value
            return True
        return 2

    def answer(self, function, address, count):
        if function == 6:
            result = self.write(address, count)
            if result is True:
                return bytes([self.number, 6]) + struct.pack(">HH", address, count)
            return None if result is False else bytes([self.number, 0x86, result])
        read = {1: self.coil, 3: self.holding, 4: self.input}.get(function)
        if read is None:
            return bytes([self.number, function | 0x80, 1])
        values = [read(a) for a in range(address, address + count)]
        if count == 0 or None in values:
            return bytes([self.number, function | 0x80, 2])
        if function == 1:
            data = bytes(sum(1 << i for i, on in enumerate(values[k:k + 8]) if on) for k in range(0, count, 8))
        else:
            data = b"".join(struct.pack(">H", v & 0xFFFF) for v in values)
        return bytes([self.number, function, len(data)]) + data


def serve(devices, frame, speed):
    number, function = frame[0], frame[1]
    address, count = struct.unpack(">HH", frame[2:6])
    if number == 0:
        # Broadcast: the brightness of every device on this speed, with no answer.
        if function == 6 and address == 0 and count >> 8 == 0xFF:
            for device in devices:
                if device.speed == speed:
                    device.block[0] = count & 0xFF
        return None
    for device in devices:
        if device.number == number and device.speed == speed:
            return device.answer(function, address, count)
    return None


def main():
    if len(sys.argv) < 3:
        sys.exit(__doc__)
    link = sys.argv[1]
    devices = []
    for spec in sys.argv[2:]:
        number, speed, name = spec.split(":", 2)
        devices.append(Device(int(number), int(speed), name))
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("%s -> %s: %s" % (link, os.ttyname(slave), ", ".join(sys.argv[2:])), flush=True)
    received = b""
    try:
        while True:
            if not select.select([master], [], [], 0.05)[0]:
                received = b""  # a silence ends a frame
                continue
            received += os.read(master, 256)
            while len(received) >= 8:
                if crc16(received[:6]) != received[6:8]:
                    received = received[1:]
                    continue
                frame, received = received[:6], received[8:]
                answer = serve(devices, frame, BAUDS.get(termios.tcgetattr(slave)[5]))
                if answer:
                    os.write(master, answer + crc16(answer))
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
