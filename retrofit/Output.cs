// Adding reference to dll containing interf class
using interfaces;

namespace retrofit
{
    public class Output
    {
        // Energy or Fuel
        public double[] m_energy;
        /// <summary>
        /// Totals and their costs are indexed by energy form, so these arrays hold one slot per
        /// form (two here).
        /// </summary>
        public double[] m_energyTotal;
        public double[] m_energyCost;
        public double[] m_energyTotalCost;
        /// <summary>
        /// Sum of the per-form total costs; calcTotalEnergy adds to it without resetting, so
        /// calling it twice on the same object doubles this value.
        /// </summary>
        public double m_energySumTotalCost;

        public int m_ID;

        /// <summary>
        /// Divisors indexed by energy form: index 0 divides by 3.6e9 and index 1 by 1e9, so each
        /// form's values are scaled by their own factor.
        /// </summary>
        public static double[] m_conversion = new double[] { 3.6e+09, 1e+09 }; //conversion is 3.6e9 for electricity and 1e9 for fuel

        public Output()
        {
            m_energy = new double[(int)Keyword.energy_cat_t.NUM_ECT];
            m_energyTotal = new double[(int)Keyword.energy_form_t.NUM_EFT];
            m_energyCost = new double[(int)Keyword.energy_cat_t.NUM_ECT];
            m_energyTotalCost = new double[(int)Keyword.energy_form_t.NUM_EFT];


        }

        // This function calculates energy costs based on energy consumption
        public void calcEnergyCost(double[] rate)
        {
            // for each fuel type, the energy cost equals energy consumption times the rate of its energy form
            for (int id = 0; id < m_energyCost.Length; id++)
            {
                // The rate is picked by the fuel's energy form, not by the fuel index, so rate
                // must have one entry per form.
                Keyword.energy_form_t eUse = Keyword.m_energy_form[id];
                m_energyCost[id] = m_energy[id] * rate[(int)eUse];
            }
        }

        // This function calculates total energy and cost per energy form
        public void calcTotalEnergy()
        {
            // Per-form totals and their sum are cleared first because the loops below accumulate
            // into them.
            for (int ind = 0; ind < m_energyTotal.Length; ind++)
            {
                m_energyTotal[ind] = 0.0;
                m_energyTotalCost[ind] = 0.0;
            }
            m_energySumTotalCost = 0.0;

            for (int ind = 0; ind < m_energy.Length; ind++)
            {
                Keyword.energy_form_t eUse = Keyword.m_energy_form[ind];

                // Fuels sharing a form add into the same slot; for example two fuels of form 0
                // with 5 and 7 give a total of 12.
                m_energyTotal[(int)(eUse)] += m_energy[ind];
                m_energyTotalCost[(int)(eUse)] += m_energyCost[ind];
            }

            for (int ind = 0; ind < m_energyTotalCost.Length; ind++)
                m_energySumTotalCost += m_energyTotalCost[ind];
        }


        // This function calculates the difference between retrofitted ECMs and orginial ECMs 
        public void diff(Output retro, Output orig)
        {
            for (int ind = 0; ind < m_energy.Length; ind++)
            {
                m_energy[ind] = retro.m_energy[ind] - orig.m_energy[ind];
                m_energyCost[ind] = retro.m_energyCost[ind] - orig.m_energyCost[ind];
            }

            for (int ind = 0; ind < m_energyTotal.Length; ind++)
            {
                m_energyTotal[ind] = retro.m_energyTotal[ind] - orig.m_energyTotal[ind];
                m_energyTotalCost[ind] = retro.m_energyTotalCost[ind] - orig.m_energyTotalCost[ind];
            }

            m_energySumTotalCost = retro.m_energySumTotalCost - orig.m_energySumTotalCost;
        
        }

        /// <summary>
        /// Builds a new object holding retro minus orig for every field; neither operand is
        /// changed.
        /// </summary>
        public static Output operator -(Output retro, Output orig)
        {
            Output diff = new Output();
            
            // Energy consumption, annual
            for (int ind = 0; ind < diff.m_energy.Length; ind++)
            {
                diff.m_energy[ind] = retro.m_energy[ind] - orig.m_energy[ind];
                diff.m_energyCost[ind] = retro.m_energyCost[ind] - orig.m_energyCost[ind];
            }

            for (int ind = 0; ind < diff.m_energyTotal.Length; ind++)
            {
                diff.m_energyTotal[ind] = retro.m_energyTotal[ind] - orig.m_energyTotal[ind];
                diff.m_energyTotalCost[ind] = retro.m_energyTotalCost[ind] - orig.m_energyTotalCost[ind];
            }

            // Total building energy cost
            diff.m_energySumTotalCost = retro.m_energySumTotalCost - orig.m_energySumTotalCost;

            return diff;
        }

        /// <summary>
        /// Adds a delta to a baseline field by field, the inverse of the subtraction operator.
        /// </summary>
        public static Output operator +(Output orig, Output delta)
        {
            Output plus = new Output();

            for (int ind = 0; ind < plus.m_energy.Length; ind++)
            {
                plus.m_energy[ind] = orig.m_energy[ind] + delta.m_energy[ind];
                plus.m_energyCost[ind] = orig.m_energyCost[ind] + delta.m_energyCost[ind];
            }

            for (int ind = 0; ind < plus.m_energyTotal.Length; ind++)
            {
                plus.m_energyTotal[ind] = orig.m_energyTotal[ind] + delta.m_energyTotal[ind];
                plus.m_energyTotalCost[ind] = orig.m_energyTotalCost[ind] + delta.m_energyTotalCost[ind];
            }

            plus.m_energySumTotalCost = orig.m_energySumTotalCost + delta.m_energySumTotalCost;

            return plus;
        }

        /// <summary>
        /// Ratio of a difference to the baseline, per fuel, per form and overall; a baseline at or
        /// below zero gives a ratio of 0, so fuels with no use report no change.
        /// </summary>
        public static Output operator /(Output diff, Output orig)
        {
            Output result = new Output();

            for (int ind = 0; ind < result.m_energy.Length; ind++)
            {
                if (orig.m_energy[ind] <= 0)
                    result.m_energy[ind] = 0;
                else
                    result.m_energy[ind] = diff.m_energy[ind] / orig.m_energy[ind];
                
                if (orig.m_energyCost[ind] <= 0)
                    result.m_energyCost[ind] = 0;
                else
                    result.m_energyCost[ind] = diff.m_energyCost[ind] / orig.m_energyCost[ind];
            }

            for (int ind = 0; ind < result.m_energyTotal.Length; ind++)
            {
                if (orig.m_energyTotal[ind] <= 0)
                    result.m_energyTotal[ind] = 0;
                else
                    result.m_energyTotal[ind] = diff.m_energyTotal[ind] / orig.m_energyTotal[ind];

                if (orig.m_energyTotalCost[ind] <= 0)
                    result.m_energyTotalCost[ind] = 0;
                else
                    result.m_energyTotalCost[ind] = diff.m_energyTotalCost[ind] / orig.m_energyTotalCost[ind];
            }

            if (orig.m_energySumTotalCost <= 0)
                result.m_energySumTotalCost = 0;
            else
                result.m_energySumTotalCost = diff.m_energySumTotalCost / orig.m_energySumTotalCost;

            return result;
        }

        /// <summary>
        /// Scales a baseline by a ratio; per-fuel entries whose baseline is at or below zero stay
        /// 0, matching the division operator.
        /// </summary>
        public static Output operator *(Output orig, Output ratio)
        {
            Output result = new Output();

            for (int ind = 0; ind < result.m_energy.Length; ind++)
            {
                if (orig.m_energy[ind] <= 0)
                    result.m_energy[ind] = 0;
                else
                    result.m_energy[ind] = ratio.m_energy[ind] * orig.m_energy[ind];

                if (orig.m_energyCost[ind] <= 0)
                    result.m_energyCost[ind] = 0;
                else
                    result.m_energyCost[ind] = ratio.m_energyCost[ind] * orig.m_energyCost[ind];
            }

            for (int ind = 0; ind < result.m_energyTotal.Length; ind++)
            {
                // Totals are multiplied without the baseline check used for the per-fuel entries.
                result.m_energyTotal[ind] = ratio.m_energyTotal[ind] * orig.m_energyTotal[ind];
                result.m_energyTotalCost[ind] = ratio.m_energyTotalCost[ind] * orig.m_energyTotalCost[ind];
            }

            result.m_energySumTotalCost = ratio.m_energySumTotalCost * orig.m_energySumTotalCost;

            return result;
        }

        // This function returns incremental life cycle energy based on annual output
        public static Output calcLifeCycleOutput( Output diff, double[] economic )
        {
            Output lifecycle = new Output();
            for ( int ind = 0; ind < lifecycle.m_energy.Length; ind++ )
            {
                // Only economic[1] is used as the life-cycle multiplier; for example a cost
                // difference of -100 with economic[1] = 12 gives -1200. Totals and the overall sum
                // stay 0.
                lifecycle.m_energy[ind] = diff.m_energy[ind] * economic[1];
                lifecycle.m_energyCost[ind] = diff.m_energyCost[ind] * economic[1];
            }

            return lifecycle;
        }

        /// <summary>
        /// Converts the unit of energies.
        /// The divisor depends on the energy form of each fuel.
        /// </summary>
        public void unitConversion()
        {
            //for each form, the conversion depends on which category the form falls in
            for (int id = 0; id < m_energy.Length; id++)
            {
                // The fuel's energy form selects the divisor in m_conversion.
                int category = (int)(Keyword.m_energy_form[id]);
                m_energy[id] = m_energy[id] / m_conversion[category];
            }
        }
    }
}
