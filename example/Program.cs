using System;
using interfaces;
using retrofit;

// Runs a retrofit of a large office on the shipped sample database and prints the results.
string[] err = new string[0];
string[] options = { "OfficeLarge", "SanFrancisco", "Wing", "Level1", "Measures", "RetrofitMeasures", "simple", "Modeled" };
// Total and top floor area, plug and lighting ratio, wall U, roof U, infiltration, refrigeration
// flag, wall area, window area, window U, operation factor and two values of the second type.
double[] building = { 46320, 3860, 1, 1.5, 1.095, 0.72, 0, 11500, 6000, 3, 1, 4, 1 };
Run.initializeProgram(new[] { AppContext.BaseDirectory + "data/" }, building, options, ref err);

measure wall = Run.getOneMeasure("030102", ref err);
Console.WriteLine(wall.code + " " + wall.text[0] + ": " + string.Join(", ", wall.options[0]) + " (default " + wall.defaultValue + ")");

string[][] stages = { new string[90], new string[90] };
for (int i = 0; i < 90; i++)
    stages[0][i] = stages[1][i] = Run.getOneMeasure(Keyword.m_input_code[i], ref err).defaultValue;
string[] retrofit = { "030102", "2", "050101", "0.9", "040101", "2", "030501", "2" };
double[][] costs = new double[90][];
for (int i = 0; i < 90; i++)
    costs[i] = new double[3];
for (int i = 0; i < retrofit.Length; i += 2)
{
    int idx = Array.IndexOf(Keyword.m_input_code, retrofit[i]);
    stages[1][idx] = retrofit[i + 1];
    costs[idx] = Run.getDefaultCost(retrofit[i], new[] { stages[0][idx], stages[1][idx] }, ref err);
}

double[][][] energy_cat = new double[2][][];
double[][][] energy_tot = new double[2][][];
double[] economic = new double[3];
Run.run(new double[] { 0.05, 20 }, new double[2], building, stages, new double[6], costs,
    ref energy_cat, ref energy_tot, ref economic, ref err);

string[] rows = { "original", "retrofit", "difference" };
Console.WriteLine("{0,-12}{1,16}{2,16}{3,16}{4,16}", "", "electric MWh", "gas GJ", "electric $", "gas $");
for (int i = 0; i < 3; i++)
    Console.WriteLine("{0,-12}{1,16:N1}{2,16:N1}{3,16:N0}{4,16:N0}", rows[i],
        energy_tot[0][i][0], energy_tot[0][i][1], energy_tot[1][i][0], energy_tot[1][i][1]);
Console.WriteLine("total cost {0:N0} $, payback {1:N2} years", economic[1], economic[2]);
foreach (string msg in err)
    Console.WriteLine(msg);

Run.terminateProgram();
