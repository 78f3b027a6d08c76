/*
 * Each member's value equals the divisor it names. Octo is declared out of numeric order, and some
 * integers, such as 13, have no member.
 */
namespace App.Interop {
public enum Divisor {
    Single = 1,
    Octo = 8,
    Double = 2,
    Triple = 3,
    Quad = 4,
    Quint = 5,
    Sext = 6,
    Septem = 7,
    Nona = 9,
    Deca = 10,
    Hendeca = 11,
    Dodeca = 12,
    Tetradeca = 14,
    Hexadeca = 16,
    Heptadeca = 17,
    Enneadeca = 19,
    Icosa = 20,
    Icosaprimus = 21,
    Icosasecundus = 22,
    Icosatertius = 23
}
}
