/*
 * Delegate type for callbacks that receive a byte index and an Instrument.SYSTEMTIME, both by
 * reference, so the callee can change either.
 */
using System;

public delegate void CallBackCH(ref byte Index, ref Instrument.SYSTEMTIME Buffer);
