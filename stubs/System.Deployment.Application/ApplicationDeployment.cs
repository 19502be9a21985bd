namespace System.Deployment.Application { }
