/*
 * Exposes one separator character, the non-printing control code 0x01.
 */
using System;

namespace CrossInfoInterfaces
{   
    public class Consts
    {
        public const Char CSeparator = (Char)0x01;
    }
}
