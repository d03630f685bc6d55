/*
 * Eight prop kinds with explicit values 0 through 7, None being 7.
 */
using UnityEngine;

public enum PropType {          
				吸铁石 = 0,
				金币包 = 1,
				短加速 = 2,
				长加速 = 3,
                火箭 = 4,     //火箭
				保护罩 = 5,
				沙漏 = 6,
				None = 7
}
