/*
 * Three graph scale choices: FULL_SCALE is 0, BEST_FIT is 1 and USER is 2.
 */
namespace Instrument
{
    public enum E_GRAPH_SCALE { FULL_SCALE, BEST_FIT, USER }
}
