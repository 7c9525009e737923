/*
 * Copies values between Robot's 1-based value and name arrays and 0-based .NET lists and arrays.
 * Numeric values are converted between the extension's base units and Robot's interface units for
 * the given unit type.
 */
using System.Collections.Generic;
using RobotOM;
using REX.Geometry;
using Autodesk.REX.Framework;
namespace REX.Common.Robot.Tools{
    public static class Converter{
        /// <summary>
        /// The Robot array is resized to the list length and filled from index 1, and each value is
        /// converted from base to Robot units.
        /// </summary>
        public static void Convert(List<double> input, RobotValuesArray output, EUnitType units, REXExtension ext){
            int n = 1;
            output.SetSize(input.Count);
            foreach (var item in input){
                output.Set(n, ext.Units.Interface(item, units, 1, REXInterfaceType.REXInterfaceType_Robot));
                n++;
            }
        }
        public static void Convert(RobotValuesArray input, ref List<double> output,int count, EUnitType units, REXExtension ext){
            output.Clear();
            // Copies at most count items: with 5 values in input and count 3, output receives the
            // first 3.
            for(int i=1;i<=input.Count && i<=count;i++){
                output.Add(ext.Units.Base(input.Get(i), units, REXInterfaceType.REXInterfaceType_Robot));
            }
        }
        public static void Convert(RobotValuesArray input, ref double[] output, EUnitType units, REXExtension ext)
        {
            int cnt = input.Count;
            // The output array is always reallocated at the input's size, and Robot index n maps
            // to n - 1 here.
            output = new double[cnt];
            for (int n = 1; n <= cnt; n++)
            {
                output.SetValue(ext.Units.Base(input.Get(n), units, REXInterfaceType.REXInterfaceType_Robot), n - 1);
            }
        }
		public static void Convert(RobotNamesArray input, ref List<string> output){
			output.Clear();
			for(int i=1;i<=input.Count;i++){
				output.Add(input.Get(i));
			}
		}
		public static void Convert(RobotNamesArray input, ref string[] output){
			int n=input.Count;
			output = new string[n];
			for (int i = 1; i <= n; i++){
				output.SetValue(input.Get(i), i - 1);
			}
		}
    }
}
